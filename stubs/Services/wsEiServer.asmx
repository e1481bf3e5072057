<%@ WebService Class="Stubs.Services.EiServer" %>
