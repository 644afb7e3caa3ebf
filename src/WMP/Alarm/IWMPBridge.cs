/*
 * Declares a single method for passing a command string with an argument.
 */
namespace Landevik.WMP.Alarm
{
	public interface IWMPBridge
	{
		void SendCommand (string cmd, string arg);
	}
}
