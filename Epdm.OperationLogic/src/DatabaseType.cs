namespace Epdm.OperationLogic
{
    /// <summary>
    /// 数据库类型：UserInfo.DataType tells the job classes which SQL dialect to build.
    /// </summary>
    public enum DatabaseType
    {
        SQLite,
        Access,
        MSSQL
    }
}
