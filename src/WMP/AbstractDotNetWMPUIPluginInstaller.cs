/*
 * Registers and unregisters a Windows Media Player UI plugin whose COM class is T. Installation
 * reads the default value of the class's InprocServer32 key and writes back the path that
 * SearchPath returns for it. It then writes the localized friendly name, the description and the
 * capability flags under a per-CLSID key below the plugin install key in HKLM. Uninstall deletes
 * that HKLM key. Both operations log failures as fatal and rethrow them.
 */
using System;
using System.Text;
using Microsoft.Win32;
using Landevik.Common.Log;
using Landevik.Common.Win32;
using System.IO;
using Landevik.Common.Resources;

namespace Landevik.WMP
{
    /// <summary>
    /// AbstractDotNetWMPUIPluginInstaller
    /// Installs the .NET scripting layer of a UI Plugin.
    /// </summary>
    public abstract class AbstractDotNetWMPUIPluginInstaller<T> : AbstractDotNetWMPPluginInstaller
    where T : AbstractDotNetWMPPlugin, new()
    {
        /// <summary>
        /// Defines the properties of the plugin.
        /// </summary>
        /// <returns>uint</returns>
        public abstract uint PLUGIN_PROPERTIES
        {
            get;
        }

        protected static string RegPath
        {
            get
            {
                // Yields the install key path with the CLSID appended after a backslash. It
                // differs for each T because these static members belong to the closed generic
                // type.
                return System.IO.Path.Combine(WMPUIPluginRegistration.PLUGIN_INSTALLREGKEY, ClsidStr);
            }
        }
        protected static string ComPath
        {
            get
            {
                // Produces CLSID\{guid}\InprocServer32, relative to HKEY_CLASSES_ROOT where
                // PluginInstall uses it.
                return System.IO.Path.Combine(@"CLSID\" + ClsidStr, @"InprocServer32");
            }
        }
        protected static string ClsidStr
        {
            get
            {
                // The "B" format wraps the GUID in braces, matching the form COM registry keys
                // use.
                return typeof(T).GUID.ToString("B");
            }
        }

        protected override void Initialize()
        {
            LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPluginInstaller::PluginInstall", "Loading plugin object");
            // The created instance is discarded; the call is made before base.Initialize runs.
            Activator.CreateInstance(typeof(T));
            base.Initialize();
        }


        /// <summary>
        /// Controls the .NET Plugin installation.
        /// </summary>
        /// <returns>void</returns>
        public override void PluginInstall()
        {
            try
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPluginInstaller::PluginInstall", "Starting installation for " + this.PLUGIN_BASENAME);
                
                // The null value name reads the key's default value, which is the one changed on
                // the next line.
                String s = Win32Registry.GetString(Registry.ClassesRoot, AbstractDotNetWMPUIPluginInstaller<T>.ComPath, null);
                Win32Registry.SetString(Registry.ClassesRoot, AbstractDotNetWMPUIPluginInstaller<T>.ComPath, null, AbstractDotNetWMPPluginInstaller.SearchPath(s));

                // Runs before the capabilities DWORD is written, so if the localized strings fail
                // to write, the capabilities value is never set.
                ApplyLocales(PLUGIN_BASENAME);

                // 0x80000002 is the HKEY_LOCAL_MACHINE handle. Writing here and in ApplyLocales
                // needs write access to HKLM. Any exception is logged as fatal and rethrown, so
                // the install fails.
                Win32Registry.SetDWord(0x80000002, AbstractDotNetWMPUIPluginInstaller<T>.RegPath, WMPUIPluginRegistration.PLUGIN_INSTALLREGKEY_CAPABILITIES, this.PLUGIN_PROPERTIES);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetFatal("UIGameRiddlerInstaller::PluginInstall", ex.ToString());
                throw;
            }
        }
        public static void ApplyLocales(string BaseName)
        {
            // The localization keys are formed from the base name, for example BaseName "X" looks
            // up "X_Plugin_Name" and "X_Plugin_Description".
            Win32Registry.SetString(Registry.LocalMachine, AbstractDotNetWMPUIPluginInstaller<T>.RegPath, WMPUIPluginRegistration.PLUGIN_INSTALLREGKEY_FRIENDLYNAME, CSharpCompilation.SetAsBetaSoftware(LocalizationManager.GetInstance().GetString(BaseName + "_Plugin_Name")));
            Win32Registry.SetString(Registry.LocalMachine, AbstractDotNetWMPUIPluginInstaller<T>.RegPath, WMPUIPluginRegistration.PLUGIN_INSTALLREGKEY_DESCRIPTION, LocalizationManager.GetInstance().GetString(BaseName + "_Plugin_Description"));
        }
        /// <summary>
        /// Controls the .NET Plugin uninstallation.
        /// </summary>
        /// <returns>void</returns>
        public override void PluginUninstall()
        {
            try
            {
                // With false, a missing key does not throw. A key that still has subkeys makes
                // DeleteSubKey throw, and that exception goes to the fatal log and is rethrown.
                Registry.LocalMachine.DeleteSubKey(AbstractDotNetWMPUIPluginInstaller<T>.RegPath, false);
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPluginInstaller::PluginUninstall", "'HKLM\\" + AbstractDotNetWMPUIPluginInstaller<T>.RegPath + "' deleted");
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetFatal("AbstractDotNetUIPluginInstaller::PluginUninstall", ex.ToString());
                throw;
            }
        }
    }
}
