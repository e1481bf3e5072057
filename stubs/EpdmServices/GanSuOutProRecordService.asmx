<%@ WebService Class="Stubs.EpdmServices.GanSuOutProRecordService" %>
