<%@ WebService Class="Stubs.EpdmServices.CreditAlterService" %>
