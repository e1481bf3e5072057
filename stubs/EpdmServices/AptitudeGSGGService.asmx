<%@ WebService Class="Stubs.EpdmServices.AptitudeGSGGService" %>
