namespace Landevik.Common.Plugins
{
    /// <summary>
    /// Holds the one shared instance of T, set by whoever creates or loads it.
    /// </summary>
    public class Singleton<T>
    {
        public static T Instance { get; set; }

        public static T GetInstance()
        {
            return Instance;
        }
    }
}
