using System;

namespace ValroRo.BusinessObjects
{
    /// <summary>
    /// Async result for a download from dbUrl. The URL comes from the constructor, and Result stays
    /// false until it is set.
    /// </summary>
    public class DownloadDBAsyncResult : AsyncResult
    {

        // Class specific Data members
        private string _dbUrl = null;
        public string dbUrl
        {
            get { return _dbUrl; }
            set { _dbUrl = value; }

        }
        private bool result;
        #region Public Properties


        public bool Result
        {
            get { return result; }
            set { result = value; }
        }

        #endregion Public Properties

        // Constructor
        public DownloadDBAsyncResult(string _url, AsyncCallback callback,
           Object state) : base(callback, state)
        {
            dbUrl = _url;
        }
    }
}
