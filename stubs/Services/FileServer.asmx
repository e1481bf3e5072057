<%@ WebService Class="Stubs.Services.RenrelixFileServer" %>
