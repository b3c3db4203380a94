using System;

namespace ValroRo.BusinessObjects
{
    /// <summary>
    /// Async result for an FTP upload. onlyFreshFiles is fixed by the constructor, and Result stays
    /// false until it is set.
    /// </summary>
    public class FtpUploadAsyncResult : AsyncResult
    {

        // Class specific Data members
        public readonly bool onlyFreshFiles;
        private bool result;
        #region Public Properties

        public string Serial { get; set; }

        public bool Result
        {
            get { return result; }
            set { result = value; }
        }

        #endregion Public Properties

        // Constructor
        public FtpUploadAsyncResult(bool _onlyFreshFiles, string _serial, AsyncCallback callback,
           Object state) : base(callback, state)
        {
            onlyFreshFiles = _onlyFreshFiles;
            Serial = _serial;
        }
    }
}
