<%@ WebService Class="Stubs.EpdmServices.NameServer" %>
