using Microsoft.Win32;

namespace Landevik.Common.Win32
{
    /// <summary>
    /// Reads and writes registry values; a null name is the key's default value.
    /// </summary>
    public class Win32Registry
    {
        /// <summary>
        /// Null when the key or the value is absent.
        /// </summary>
        public static string GetString(RegistryKey root, string path, string name)
        {
            using (RegistryKey key = root.OpenSubKey(path))
                return key == null ? null : key.GetValue(name) as string;
        }

        public static void SetString(RegistryKey root, string path, string name, string value)
        {
            using (RegistryKey key = root.CreateSubKey(path))
                key.SetValue(name, value);
        }

        /// <summary>
        /// The hive is a predefined key handle, such as 0x80000002 for HKEY_LOCAL_MACHINE.
        /// </summary>
        public static void SetDWord(uint hive, string path, string name, uint value)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)hive), RegistryView.Default))
            using (RegistryKey key = root.CreateSubKey(path))
                key.SetValue(name, unchecked((int)value), RegistryValueKind.DWord);
        }
    }
}
