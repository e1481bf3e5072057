<%@ WebService Class="Stubs.EpdmServices.PropLogWebService" %>
