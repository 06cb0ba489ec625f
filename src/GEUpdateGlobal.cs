/*
 * Static locations for update data. They cover a writable folder under persistentDataPath, a
 * read-only folder under streamingAssetsPath and a remote base address. The static path strings
 * are computed once, when the class is first used.
 */
using UnityEngine;

public class GEUpdateGlobal
{

        public static string PACKAGE_RESOURCE_SOURCE_PATH = Application.persistentDataPath + "/AssetBundlePackage/";

        public static string DataURL = "http://cdn.gameupdates.example/game_system/upload/snakerpg/global/add/";

        public static string LOCAL_PACKAGE_RESOURCE_SOURECT_PATH = Application.streamingAssetsPath + "/AssetBundlePackage/";

        public static string LOCAL_FILE_PATH_ROOT
        {
                get
                {
                        string ret = "file://";

                        return ret;
                }
        }

        public static string LOCAL_STREAMING_PATH_ROOT
        {
                get
                {
                        string ret = string.Empty;

                        return ret;
                }
        }
}
