/*
 * Keeps a static map from keys to ILog instances and a global verbosity bitmask read from a file.
 * Unknown keys get the VoidLog that the static constructor registers under the empty key, so
 * callers can log through DEFAULT_KEY before any real log is set.
 */
using System;
using System.Collections;
using System.IO;
using Landevik.Common.Log.Interfaces;

namespace Landevik.Common.Log
{
    public class LogManager
    {
        public static int VERBOSE_LEVEL = LogManager.NOLOG;

        public static readonly int NOLOG = 0;
        public static readonly int LOG_ALL = 15;

        // advanced log levels
        public static readonly int FATAL_VERBOSE = 1;
        public static readonly int ERROR_VERBOSE = 2;
        public static readonly int WARNING_VERBOSE = 4;
        public static readonly int INFO_VERBOSE = 8;

        private static String VOID_KEY = "";
        public static String DEFAULT_KEY = "__default__";

        private static Hashtable instance = new Hashtable();
        public static ILog GetInstance(String InstanceKey)
        {
            if (instance.ContainsKey(InstanceKey))
                return (ILog)instance[InstanceKey];

            return ((ILog)instance[VOID_KEY]);
        }

        public static void SetInstance(String InstanceKey, ILog i)
        {
            instance[InstanceKey] = i;
        }

        static LogManager()
        {
            SetInstance(VOID_KEY, new VoidLog());
        }

        public static bool IsAllowedToLog(int level)
        {
            // Every bit of level must be on: with VERBOSE_LEVEL 10 (ERROR and INFO), level 2
            // passes and level 4 fails.
            return ((VERBOSE_LEVEL & level) == level);
        }

        public static bool SetLogLevelFromReferenceFile(String filename)
        {
            if (!File.Exists(filename))
            {
                VERBOSE_LEVEL = LogManager.NOLOG;
                return false;
            }

            try
            {
                string dbg = File.ReadAllText(filename);
                // Int32.Parse accepts surrounding whitespace, so a file holding "15" and a newline
                // turns on all four levels; any other failure falls back to NOLOG.
                VERBOSE_LEVEL = Int32.Parse(dbg);
                return true;
            }
            catch (Exception)
            {
                VERBOSE_LEVEL = LogManager.NOLOG;
                return false;
            }
        }
    }
}
