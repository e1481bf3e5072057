<%@ WebService Class="Stubs.EpdmServices.DynamicCheckService" %>
