namespace ValroRo.BusinessObjects.Helpers
{
    /// <summary>
    /// Port defaults to 21, the standard FTP control port.
    /// </summary>
    public class FTPSettings
    {
        #region Fields

        public string Host;
        public string Password;
        public bool Passive;
        public int Port = 21;
        public string SourceFile;
        public string TargetFolder;
        public string Username;

        #endregion Fields
    }
}
