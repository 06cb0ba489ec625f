/*
 * Attaches the game's main script. With IsDll true, it loads an assembly stored as a TextAsset
 * inside an asset bundle, preferring the update package folder's copy over streaming assets. It
 * then adds the named type from that assembly as a component. The assembly is kept in a static
 * field so GetClass and GESceneInlet can resolve more types from it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Reflection;
public class GEInlet : MonoBehaviour {
    public string _gameDllName;
    public string _mainClassName;
	void Start () {
        if ( IsDll ) {
            StartCoroutine(loadScript());
        } else {
            gameObject.AddComponent(_mainClassName);
        }

	}
    //是否为dll
    public static bool IsDll = true;
    //DLL程序集
    private static Assembly _assembly;
    /// <summary>
    /// Unload(false) frees the bundle but keeps the loaded TextAsset, whose bytes have already
    /// become the assembly.
    /// </summary>
    IEnumerator loadScript() {

        string sandboxArtPath = GEUpdateGlobal.PACKAGE_RESOURCE_SOURCE_PATH + "gsexportbytes.bytes";
        bool fileExist        = File.Exists(sandboxArtPath);
        string bundlePath     = string.Empty;
        if (fileExist) {
            bundlePath = GEUpdateGlobal.LOCAL_FILE_PATH_ROOT + sandboxArtPath;
        }
        else {
            string assetsPath = Application.streamingAssetsPath;
            bundlePath = string.Format(GEUpdateGlobal.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.bytes",assetsPath,"AssetBundlePackage/gsexportbytes");
        }

        #region 加载引入对象
        WWW effectwww = new WWW(bundlePath);
        yield return effectwww;
        AssetBundle bundle = effectwww.assetBundle;
        TextAsset asset = bundle.Load(_gameDllName, typeof( TextAsset)) as TextAsset;
        _assembly = Assembly.Load( asset.bytes );
        bundle.Unload(false);
        effectwww.Dispose();
        #endregion

        #region 添加脚本对象，并运行脚本代码 
        Type script = _assembly.GetType( _mainClassName );
        gameObject.AddComponent( script );                        //挂载 
        #endregion
    }
    /// <summary>
    /// 通过反射获取类实例
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static System.Type GetClass(string name) {
        // Works only after loadScript has set _assembly; before that the field is null.
        Type type = _assembly.GetType(name);
        return type;
    }
}
