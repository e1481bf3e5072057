<%@ WebService Class="Stubs.EpdmServices.NeiMengOutProRecordService" %>
