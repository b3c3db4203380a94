namespace ValroRo.BusinessObjects
{
	using System;

	/// <summary>
	/// Event data for a running process: a progress value and a text naming the current step.
	/// </summary>
	public class ProcessProgressEventArgs : EventArgs
	{
		public int Progress
		{
			get;
			set;
		}

		public string CurrentAction
		{
			get;
			set;
		}
	}
}
