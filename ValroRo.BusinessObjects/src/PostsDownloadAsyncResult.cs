using System;
using System.Collections.Generic;

namespace ValroRo.BusinessObjects
{
	/// <summary>
	/// Async result with a success flag, a text result and a comment list, all unset until
	/// assigned.
	/// </summary>
	public class PostsDownloadAsyncResult : AsyncResult
	{
		#region Public Properties

		// Class specific Data members
		public bool Result { get; set; }
		public string StrResult { get; set; }
		public List<CommentInfo> Comments { get; set; }
		#endregion Public Properties

		// Constructor
		public PostsDownloadAsyncResult(AsyncCallback callback,
		   Object state)
			: base(callback, state)
		{
		}
	}
}
