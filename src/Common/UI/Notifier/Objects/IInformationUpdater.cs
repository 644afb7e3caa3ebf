/*
 * Declares a string-transforming updater interface and a notifier click callback type.
 */
using System;

namespace Landevik.Common.UI.Notifier.Objects
{
	public interface IInformationUpdater
	{
		string Update(string val);
	}
	
	public delegate void NotifierOnClickEventHandler(TaskbarNotifier task, String action);
}
