/*
 * Base installer for WMP plugins that sets up logging and localization on construction and runs
 * the plugin's own install or uninstall step after the standard installer work. File logging is
 * turned on only when a debug reference file named after the plugin gives a level, and the
 * finalizer stops the default log.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Text;

namespace Landevik.WMP
{
    /// <summary>
    /// Abstract installer for WMP plugins.
    /// Register/unregister plugin feature must be implemented in child classes
    /// </summary>
    public abstract class AbstractDotNetWMPPluginInstaller : Installer
    {
        [DllImport("kernel32.dll")]
        protected static extern int SearchPath(string lpPath,
           string lpFileName, string lpExtension, int nBufferLength,
           [Out] StringBuilder lpBuffer, out IntPtr lpFilePart);

        public AbstractDotNetWMPPluginInstaller()
        {
            // Initialize is virtual and reads the abstract PLUGIN_BASENAME, so subclass overrides
            // run here before the subclass constructor body.
            Initialize();
        }

        ~AbstractDotNetWMPPluginInstaller()
        {
            Common.Log.LogManager.GetInstance(Common.Log.LogManager.DEFAULT_KEY).Stop();
        }

        protected virtual void Initialize()
        {
            // With PLUGIN_BASENAME "Alarm", the level file is wmp_alarm_installer.dbg and the log
            // goes to wmp_alarm_installer.log, both in BASE_DIRECTORY.
            if (Common.Log.LogManager.SetLogLevelFromReferenceFile(Common.Plugins.AbstractDotNetPlugin.BASE_DIRECTORY + "wmp_" + PLUGIN_BASENAME.ToLower() + "_installer.dbg"))
            {
                Common.Log.LogManager.SetInstance(Common.Log.LogManager.DEFAULT_KEY, new Common.Log.Interfaces.FileLog(Common.Plugins.AbstractDotNetPlugin.BASE_DIRECTORY + "wmp_" + PLUGIN_BASENAME.ToLower() + "_installer.log"));
                Common.Log.LogManager.GetInstance(Common.Log.LogManager.DEFAULT_KEY).Start();
            }

            Common.Log.LogManager.GetInstance(Common.Log.LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetPluginInstaller::Initialize", "Initializing installer plugin " + PLUGIN_BASENAME + " (" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version + ")");
            Common.Resources.LocalizationManager.SetInstance(PLUGIN_BASENAME);
        }

        public abstract string PLUGIN_BASENAME
        {
            get;
        }

        protected static string SearchPath(string fileName)
        {
            int size = 256;
            IntPtr Ptr;
            StringBuilder path = new StringBuilder(size);

            // SearchPath returns the number of characters copied, or 0 when the file isn't found,
            // so setting Length gives the path or an empty string.
            size = SearchPath(null, fileName, null, size, path, out Ptr);
            path.Length = size;

            return path.ToString();
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);

            PluginInstall();
        }

        public abstract void PluginInstall();

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);

            PluginUninstall();
        }

        public abstract void PluginUninstall();
    }
}
