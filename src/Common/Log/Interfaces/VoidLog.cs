using System;

namespace	Landevik.Common.Log.Interfaces
{
	/// <summary>
	/// This file implements the logging interface defined by ILog
	/// This is a void log, means that nothing happens on log objects.
	/// </summary>
	public class VoidLog : ILog
	{
		#region Public
		#region Constructor
		/// <summary>
		/// Constructor of Void Log
		/// </summary>
		/// <returns>new VoidLog</returns>
		public VoidLog()
		{
		}
		#endregion

		#region Log Controller
		/// <summary>
		/// Do nothing.
		/// </summary>
		/// <returns>void</returns>
		public void Start()
		{
		}

		/// <summary>
		/// Do nothing.
		/// </summary>
		/// <returns>void</returns>
		public void Stop()
		{
		}

		/// <summary>
		/// Do nothing.
		/// </summary>
		/// <returns>an empty string</returns>
		public string GetLog()
		{
			// Returns an empty string, never null, so callers can show or concatenate the result
			// without checking. Every other member ignores its arguments, so choosing this log
			// discards all messages, and Start and Stop have no state to change.
			return "";
		}
		#endregion
		#endregion

		#region Private
		/// <param name="logMessage">message to write in the StreamWriter.</param>
		private void WriteToLog(string logMessage)
		{
		}
		#endregion

		#region ILog Implementations
		#region Fatal Error Message
		/// <summary>
		/// Do nothing.
		/// </summary>
		/// <returns>void</returns>
		public void SetFatal(string component, string errorMessage)
		{
		}
		#endregion
		#region Error Message
		/// <summary>
		/// Do nothing.
		/// </summary>
		/// <returns>void</returns>
		public void SetError(string component, string errorMessage)
		{
		}
		#endregion
		#region Warning Message
		/// <summary>
		/// Do nothing.
		/// </summary>
		/// <returns>void</returns>
		public void SetWarning(string component, string errorMessage)
		{
		}
		#endregion
		#region Info Message
		/// <summary>
		/// Do nothing.
		/// </summary>
		/// <returns>void</returns>
		public void SetInfo(string component, string errorMessage)
		{
		}
		#endregion
		#endregion
	}
}
