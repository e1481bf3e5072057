<%@ WebService Class="Stubs.EpdmServices.wsSLBReceiveData" %>
