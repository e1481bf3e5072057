<%@ WebService Class="Stubs.Services.PlanCensorService" %>
