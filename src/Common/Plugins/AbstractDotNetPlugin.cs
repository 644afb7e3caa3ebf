using System;
using System.IO;
using System.Reflection;
using Landevik.Common.Data;
using Landevik.Common.Log;
using Landevik.Common.Resources;
using Landevik.Common.UI;

namespace Landevik.Common.Plugins
{
    /// <summary>
    /// Base of a plug-in: registers itself as the shared instance, starts logging and loads the
    /// localization with the saved language.
    /// </summary>
    public abstract class AbstractDotNetPlugin
    {
        /// <summary>
        /// Folder of the plug-in's assembly, ending with a separator.
        /// </summary>
        public static string BASE_DIRECTORY = Path.GetDirectoryName(typeof(AbstractDotNetPlugin).Assembly.Location) + Path.DirectorySeparatorChar;

        /// <summary>
        /// The user's data folder, ending with a separator.
        /// </summary>
        public static string PLUGIN_DIRECTORY = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Landevik") + Path.DirectorySeparatorChar;

        protected PropertyPage PropertyDialog;

        public abstract string PLUGIN_PREFIX { get; }

        public abstract string PLUGIN_BASENAME { get; }

        public abstract bool IsEnabled { get; }

        public abstract void OnActivation();

        public abstract void OnDeactivation();

        /// <summary>
        /// The host (the player, or installutil) loads the plug-in from outside its own folder, so
        /// the assemblies shipped beside it, such as the resource reader, are looked up there.
        /// </summary>
        static AbstractDotNetPlugin()
        {
            AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs args)
            {
                string file = BASE_DIRECTORY + new AssemblyName(args.Name).Name + ".dll";
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
        }

        public AbstractDotNetPlugin()
        {
            Singleton<AbstractDotNetPlugin>.Instance = this;
            CheckPath(PLUGIN_DIRECTORY);

            // e.g. BASE_DIRECTORY + "wmp_alarm.dbg" holding a level logs to "wmp_alarm.log".
            string logName = BASE_DIRECTORY + PLUGIN_PREFIX + PLUGIN_BASENAME.ToLower();
            if (LogManager.SetLogLevelFromReferenceFile(logName + ".dbg"))
            {
                LogManager.SetInstance(LogManager.DEFAULT_KEY, new Log.Interfaces.FileLog(logName + ".log"));
                LogManager.GetInstance(LogManager.DEFAULT_KEY).Start();
            }

            LocalizationManager.SetInstance(PLUGIN_BASENAME);

            string language = PropertyManager.GetInstance().Properties.Get<string>("Language");
            if (language != null)
                LocalizationManager.GetInstance().SetAsDefaultLocalization(language);
        }

        public static void CheckPath(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }
    }
}
