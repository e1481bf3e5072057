<%@ WebService Class="Stubs.EpdmServices.NewManageService" %>
