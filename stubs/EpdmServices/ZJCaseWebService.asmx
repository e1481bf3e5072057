<%@ WebService Class="Stubs.EpdmServices.ZJCaseWebService" %>
