/*
 * Declares a logging contract with start and stop control, log retrieval, and severity-specific
 * message setters that each take a component name.
 */
namespace Landevik.Common.Log.Interfaces
{	
	public interface ILog
	{
		void Start ();
		void Stop ();
		string GetLog();
		void SetFatal (string component, string errorMessage);
		void SetError (string component, string errorMessage);
		void SetWarning (string component, string errorMessage);
		void SetInfo (string component, string errorMessage);
	}
}
