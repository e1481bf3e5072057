<%@ WebService Class="Stubs.EpdmServices.EIReceiveService" %>
