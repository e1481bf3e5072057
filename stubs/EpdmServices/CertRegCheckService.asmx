<%@ WebService Class="Stubs.EpdmServices.CertRegCheckService" %>
