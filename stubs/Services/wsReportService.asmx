<%@ WebService Class="Stubs.Services.ReportService" %>
