<%@ WebService Class="Stubs.EpdmServices.StaticalReportsService" %>
