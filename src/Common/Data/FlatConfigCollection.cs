/*
 * Holds key=value text settings in memory with lower-cased keys, read from a file or stream where
 * each line is split at its first '='. Set updates memory and, while EnableKeyAdjustementOnFly is
 * on and the data came from a named file, appends the pair to that file. Because Load lets a later
 * line overwrite an earlier one, the appended value wins on the next load. The getters store and
 * append their default when a key is missing, and fall back to the default on any error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landevik.Common.Log;

namespace Landevik.Common.Data
{
    public class FlatConfigCollection
    {
        /// <summary>
        /// 'key' => 'value'
        /// </summary>
        protected Dictionary<String, String> ConfigContent;

        protected String OriginalFileName;

        /// <summary>
        /// When true and a file was loaded by name, every Set, including those the getters make for
        /// missing keys, appends a line to that file.
        /// </summary>
        public Boolean EnableKeyAdjustementOnFly = true;

        public FlatConfigCollection()
        {
            ConfigContent = new Dictionary<string, string>();
        }

        public void Set(String key, String val)
        {
            try
            {
                // Keys are stored lower-cased, so "Foo" and "foo" name one entry; values keep
                // their case.
                key = key.ToLower();
                if (ConfigContent.ContainsKey(key))
                    ConfigContent.Remove(key);

                ConfigContent[key] = val;

                // Write to file
                if (EnableKeyAdjustementOnFly)
                {
                    AddAWholeNewString(key, val);
                }
            }
            catch
            {
            }
        }

        public Boolean Exists(String key)
        {
            return this.ConfigContent.ContainsKey(key.ToLower());
        }

        public String GetString(String key)
        {
            return GetString(key, "");
        }

        public String GetString(String key, String def)
        {
            try
            {
                key = key.ToLower();
                // A missing key is stored with the default through Set: GetString("Color", "red")
                // stores "red" under "color" and may append a "color=red" line.
                if (!ConfigContent.ContainsKey(key))
                    Set(key, def);

                return ConfigContent[key];
            }
            catch
            {
                return def;
            }
        }

        public int GetInt(String key)
        {
            return GetInt(key, 0);
        }

        public int GetInt(String key, int def)
        {
            try
            {
                if (!ConfigContent.ContainsKey(key.ToLower()))
                    Set(key, "" + def);

                int val;
                // Stored text that isn't an integer yields def but stays stored: "abc" returns def
                // and keeps "abc".
                return int.TryParse(ConfigContent[key.ToLower()], out val) ? val : def;
            }
            catch
            {
                return def;
            }
        }

        private void AddAWholeNewString(String key, String val)
        {
            // Only collections loaded from a named file have somewhere to append; stream-loaded
            // ones keep changes in memory.
            if (OriginalFileName == null)
                return;

            try
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("Language::AddAWholeNewString", "Adding key '" + key + "' to file '" + OriginalFileName + "'...");
                using (StreamWriter fs = new StreamWriter(OriginalFileName, true))
                {
                    // The leading newline starts the pair on a fresh line even if the file lacks a
                    // trailing newline; the blank lines this leaves have no '=' and Load skips
                    // them.
                    fs.WriteLine("\n" + key + "=" + val);
                }
            }
            catch (Exception ex)
            {
                Log.LogManager.GetInstance(Log.LogManager.DEFAULT_KEY).SetError("Language::AddAWholeNewString", ex.ToString());
            }
        }

        public static FlatConfigCollection LoadFactory(String fileName)
        {
            FlatConfigCollection c = new FlatConfigCollection();
            c.Load(fileName);
            return c;
        }

        public static FlatConfigCollection LoadFactory(Stream s)
        {
            FlatConfigCollection c = new FlatConfigCollection();
            c.Load(s);
            return c;
        }

        public void Load(String fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    Log.LogManager.GetInstance(Log.LogManager.DEFAULT_KEY).SetWarning("Language::Load", "File '" + fileName + "' couldn't be found !");
                    return;
                }

                Log.LogManager.GetInstance(Log.LogManager.DEFAULT_KEY).SetInfo("Language::Load", "Loading '" + fileName + "'");
                Load(new FileStream(fileName, FileMode.Open));
                // Load(Stream) handles its own errors, so the name is kept whenever the file could
                // be opened, even if reading stopped partway.
                OriginalFileName = fileName;

            }
            catch (Exception ex)
            {
                Log.LogManager.GetInstance(Log.LogManager.DEFAULT_KEY).SetError("Language::Load", ex.ToString());
            }
        }

        public void Load(Stream s)
        {
            StreamReader sr = null;
            try
            {
                if (s == null)
                {
                    Log.LogManager.GetInstance(Log.LogManager.DEFAULT_KEY).SetWarning("Language::Load(Stream)", "Loading stream... null detected");
                    return;
                }

                Log.LogManager.GetInstance(Log.LogManager.DEFAULT_KEY).SetInfo("Language::Load(Stream)", "Loading stream...");
                using (sr = new StreamReader(s))
                {
                    String line = null;

                    Char[] separator = { '=' };
                    String[] myVals = null;

                    while ((line = sr.ReadLine()) != null)
                    {
                        // Splitting into at most two parts keeps later '=' in the value: "a=b=c"
                        // gives key "a" and value "b=c". A line without '=' gives one part and is
                        // ignored; neither part is trimmed.
                        myVals = line.Split(separator, 2);
                        if (myVals.Length == 2)
                        {
                            myVals[0] = myVals[0].ToLower();

                            // A later line wins: Set appends the changed value of a key
                            ConfigContent[myVals[0]] = myVals[1];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.LogManager.GetInstance(Log.LogManager.DEFAULT_KEY).SetError("Language::Load(Stream)", ex.ToString());
            }

            try
            {
                if (sr != null)
                    sr.Close();
            }
            catch { }
        }
    }
}
