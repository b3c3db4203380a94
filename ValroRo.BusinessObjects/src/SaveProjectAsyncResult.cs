using System;

namespace ValroRo.BusinessObjects
{
    /// <summary>
    /// Async result for saving a project. The file name is fixed at construction; the temporary
    /// root and Result stay unset until assigned.
    /// </summary>
    public class SaveProjectAsyncResult: AsyncResult
    {
        #region Public Properties

		// Class specific Data members
        public readonly string projectFileName = string.Empty;
	    private string projectTemporaryRoot;
		public string ProjectTemporaryRoot
		{
			get { return projectTemporaryRoot; }
			set { projectTemporaryRoot = value; }
		}
		private bool result;
		public bool Result
		{
			get { return result; }
			set { result = value; }
		}

        #endregion Public Properties

		// Constructor
		public SaveProjectAsyncResult(string _projectFileName, AsyncCallback callback,
		   Object state) : base(callback, state)
	    {
            projectFileName = _projectFileName;
	    }
    }
}
