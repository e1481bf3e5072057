<%@ WebService Class="Stubs.EpdmServices.KCSJCCService" %>
