<%@ WebService Class="Stubs.EpdmServices.SigPicService" %>
