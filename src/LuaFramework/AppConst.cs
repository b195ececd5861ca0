/*
 * App-wide settings: statics that can be changed while running, and constants that are fixed when
 * compiled, some built from others.
 */
namespace LuaFramework
{
    public class AppConst
    {
        /// <summary>
        /// These can be set at run time. The consts below are copied into their callers when
        /// compiled.
        /// </summary>
        public static bool DebugMode = false;
        public static int TestLevel = 0;
        public static string UserId = string.Empty;
        public static int SocketPort = 0;
        public static string SocketAddress = "localhost";

        public const string AppName = "FruitGarden";
        public const string LuaTempDir = "Lua/";
        /// <summary>
        /// Joined when compiled: the app name followed by an underscore.
        /// </summary>
        public const string AppPrefix = AppName + "_";
        public const string ExtName = ".unity3d";
        public const string AssetDir = "StreamingAssets";
        public const string WebUrl = "http://localhost:6688/";
        public const string ConfigDir = "Config/";
        public const string UIDir = "UI/";
        public const string FrameworkRoot = "Assets/LuaFramework";
    }
}
