<%@ WebService Class="Stubs.EpdmServices.wsPolicyFile" %>
