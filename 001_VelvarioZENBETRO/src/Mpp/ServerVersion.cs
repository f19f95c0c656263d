namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The Project Server generation MPPCentral talks to: 2003 (PDS and ODBC read views, found by
    /// its pjdbcomm.dll answering) or 2007 and later (the PSI web services).
    /// </summary>
    public enum ServerVersion
    {
        Project2003,
        Project2007
    }
}
