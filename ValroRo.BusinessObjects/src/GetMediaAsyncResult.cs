using ValroRo.BusinessObjects.MediaLibraryModel;

namespace ValroRo.BusinessObjects
{
	using System;
	using System.Collections.Generic;



	/// <summary>
	/// Async result for a media fetch. Result holds the found library items and stays null until it
	/// is set.
	/// </summary>
	public class GetMediaAsyncResult: AsyncResult
	{
		// Class specific Data members
		private List<LibraryItem> result;

		#region Public Properties

		public List<LibraryItem> Result
		{
			get { return result; }
			set { result = value; }
		}

		#endregion Public Properties

		// Constructor
		public GetMediaAsyncResult(AsyncCallback callback,
		   Object state) : base(callback, state) { }
	}
}
