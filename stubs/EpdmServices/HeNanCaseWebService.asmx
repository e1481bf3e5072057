<%@ WebService Class="Stubs.EpdmServices.HeNanCaseWebService" %>
