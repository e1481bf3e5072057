<%@ WebService Class="Stubs.EpdmServices.CCServer" %>
