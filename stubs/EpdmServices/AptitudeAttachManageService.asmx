<%@ WebService Class="Stubs.EpdmServices.AptitudeAttachManageService" %>
