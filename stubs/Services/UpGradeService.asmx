<%@ WebService Class="Stubs.Services.UpGradeService" %>
