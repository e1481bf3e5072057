<%@ WebService Class="Stubs.EpdmServices.OutBJProveSearchService" %>
