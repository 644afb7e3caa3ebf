/*
 * Appends timestamped log lines to a file whose name may hold date placeholders, filled in on
 * every write so output moves to a new file when a placeholder's value changes. Start enables
 * writing and Stop disables it, and while disabled every message is dropped. Each Set method
 * writes only when LogManager allows its level. All writes, like Start and Stop, lock on the
 * FileLog type object, so they are serialized across every instance.
 */
using System;
using System.IO;

namespace Landevik.Common.Log.Interfaces
{
    public class FileLog : ILog
    {
        private string fileName;
        private bool enabled;

        public FileLog(string _fileName)
        {
            fileName = _fileName;
            enabled = false;
        }

        private string GetRealFileName()
        {
            string tmpName = fileName;
            // Values are not zero-padded: month 3 becomes "3", not "03".
            tmpName = tmpName.Replace("%year%", DateTime.Now.Year.ToString());
            tmpName = tmpName.Replace("%month%", DateTime.Now.Month.ToString());
            tmpName = tmpName.Replace("%day%", DateTime.Now.Day.ToString());
            tmpName = tmpName.Replace("%hour%", DateTime.Now.Hour.ToString());
            return tmpName;
        }

        ~FileLog()
        {
        }

        public void Start()
        {
            lock (typeof(FileLog))
            {
                // Enabled is set before the first message here and cleared after the last one in
                // Stop, so both the start and end lines reach the file.
                enabled = true;
                SetInfo("FileLog::Start", "Start of log...");
                SetInfo("FileLog::Start", "Verbose level : " + LogManager.VERBOSE_LEVEL);
            }
        }

        public void Stop()
        {
            lock (typeof(FileLog))
            {
                SetInfo("FileLog::Stop", "... End of log");
                enabled = false;
            }
        }

        public String GetLog()
        {
            return "";
        }

        private void WriteToLog(String severity, String applicationNmodule, String logMessage)
        {
            if (!enabled)
                return;

            string filename = GetRealFileName();
            // Any I/O failure is swallowed, so a failed write loses that one line without reaching
            // the caller.
            try
            {
                StreamWriter sw = null;
                lock (typeof(FileLog))
                {
                    // Each line reads "<severity> @ <current time> - <module> > <message>".
                    logMessage = severity + " @ " + DateTime.Now + " - " + applicationNmodule + " > " + logMessage;
                    // CreateText starts a file for a new placeholder period, and AppendText
                    // extends an existing one.
                    if (!File.Exists(filename))
                        sw = File.CreateText(filename);
                    else
                        sw = File.AppendText(filename);

                    try
                    {
                        sw.WriteLine(logMessage);
                        sw.Flush();
                    }
                    finally
                    {
                        sw.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void SetFatal(String component, String errorMessage)
        {
            if (LogManager.IsAllowedToLog(LogManager.FATAL_VERBOSE))
                WriteToLog("Fatal", component, errorMessage);
        }

        public void SetError(String component, String errorMessage)
        {
            if (LogManager.IsAllowedToLog(LogManager.ERROR_VERBOSE))
                WriteToLog("Error", component, errorMessage);
        }

        public void SetWarning(String component, String errorMessage)
        {
            if (LogManager.IsAllowedToLog(LogManager.WARNING_VERBOSE))
                WriteToLog("Warning", component, errorMessage);
        }

        public void SetInfo(String component, String errorMessage)
        {
            if (LogManager.IsAllowedToLog(LogManager.INFO_VERBOSE))
                WriteToLog("Info", component, errorMessage);
        }
    }
}
