<%@ WebService Class="Stubs.Services.EiClientService" %>
