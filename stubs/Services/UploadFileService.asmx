<%@ WebService Class="Stubs.Services.UploadFileService" %>
