namespace ValroRo.BusinessObjects
{
	using System;

	/// <summary>
	/// Event data carrying an error message and a Cancel flag for handlers.
	/// </summary>
	public class ProcessErrorEventArgs : EventArgs
	{
		public bool Cancel
		{
			get;
			set;
		}

		public string Error
		{
			get;
			set;
		}
	}
}
