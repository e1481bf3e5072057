<%@ WebService Class="Stubs.EpdmServices.CsFileManagerService" %>
