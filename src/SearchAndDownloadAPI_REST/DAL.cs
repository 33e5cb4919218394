namespace SearchAndDownloadAPI_REST
{
    /// <summary>
    /// Data access layer that Errlog creates for its error log; no line calls a member of it yet.
    /// </summary>
    class DAL
    {
    }
}
