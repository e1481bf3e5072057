<%@ WebService Class="Stubs.Services.BelralinManageService" %>
