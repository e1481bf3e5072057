<%@ WebService Class="Stubs.EpdmServices.PublicService" %>
