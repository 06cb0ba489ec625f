/*
 * Runs a hot update at startup. It loads the saved version record, posts the channel id to the
 * version service, and starts the Init coroutine when the returned version string differs. Init
 * compares the local and server file lists and downloads each file whose name and version pair is
 * new into the package folder. It then writes the server list locally and saves the new version.
 * Each step reports to the GEHotUpdateListener, so the listener must be set before Start runs.
 * MyXmlTools reads and writes the XML values these lists use, and the last two classes are the
 * JSON request and reply shapes.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;
public class GEHotDownloader : MonoBehaviour {


    
    /// <summary>
    /// Default version, used only when PlayerPrefs holds no saved record.
    /// </summary>
    public const string VERSTION_NAME               = "1.0.0";
    /// <summary>
    /// Name of the file list. It is looked up in the package folder, in streaming assets and at the
    /// data URL.
    /// </summary>
    public const string ART_CONFIG_FINE_NAME        = "a00_config.dat";//这个是美术包的
    public const string DATA_CONFIG_FINE_NAME       = "data_config.dat";
    public const string PACKAGE_DATA                = "package_data";
    public const string BXUSER_URL = "http://update.example:8080/game_system";
    public const string BXGETVERSTION = "http://update.example:8080/game_system/interfaces/getVersion.do";
    /// <summary>
    /// PlayerPrefs key under which the version record is stored as JSON.
    /// </summary>
    public const string GEVERSTION_RMS_NAME = "GEVSERTION1";
    
    /// <summary>
    /// Has no initializer, so its value is 0. Init reports it after the local list is read and
    /// before the server list is fetched.
    /// </summary>
    public static int  STATE_DOWNFILE_INFO      ;
    public static int STATE_START_DOWNLOAD       = 1;
    public static int STATE_FINSHE_DOWNLOAD      = 2;
    public static int STATE_FINSHE_INFO          = 3;
    public static int STATE_NOT_NEWFILE          = 4;
    public static int STATE_CHECK_VERSTION       = 5; //检查游戏版本
    public static int STATE_CHECK_OVER           = 6;
    /// <summary>
    /// Each of these codes except ERROR_LOADFINLE_INFO is followed by a Fail call. That one is
    /// reported by LoadFile, and Init then decides whether to fail.
    /// </summary>
    public static int ERROR_CREATE_DIRECTORY     = 10;
    public static int ERROR_LOADFINLE_INFO       = 11;
    public static int ERROR_DOWNFILE             = 12;
    public static int ERROR_SAVEFILE             = 13;
    public static int ERROR_SAVEL_FINLE_INFO     = 14;
    [HideInInspector]
    public int _packageTotal;                                              //总共有几个文件
    [HideInInspector]
    public int _needUpdatePackageTotal;                                    //需要更新文件的总数量           
    [HideInInspector]
    public int _remainUpdatePackageCount;                                  //还有几个文件等待下载
    [HideInInspector]
    public string _curUpdatePackageName = string.Empty;                    //当前正在下载的文件名称
    private GEHotUpdateListener _listener;                                 //更新的监听对象
    /// <summary>
    /// Filled from the local list, then updated by UpdateSFileInfo after each download, so it
    /// mirrors the files on disk.
    /// </summary>
    private List<SFile> _oldSFileList = new List<SFile>();                 //旧的文件列表
    /// <summary>
    /// The art lists are what LoadFile fills; their entries are then appended to the matching
    /// general list.
    /// </summary>
    private List<SFile> _oldArtSFileList = new List<SFile>();              //旧的文件
    private List<SFile> _newSFileList = new List<SFile>();                 //新的文件列表
    private List<SFile> _newArtSFileList = new List<SFile>();              //新的美术文件
    /// <summary>
    /// Its version is replaced in memory as soon as a different server version is seen. It is
    /// written to PlayerPrefs only after an update finishes, so a failed update is tried again on
    /// the next launch.
    /// </summary>
    private GEVersion _geVerstion;                                         //游戏的版本
    private bool _isLoaded;
    /// <summary>
    /// Set by LoadFile on any fetch or parse failure. Init clears it just before reading the server
    /// list.
    /// </summary>
    private bool _isLoadFileError;                                         //最近一次读取文件列表失败

    public GEHotUpdateListener Listener {
        get { return _listener; }
        set { _listener = value; }
    }

    /// <summary>
    /// The version record must exist before FinishedGetVersion compares against it, so LoadData
    /// runs first.
    /// </summary>
    void Start() {
        LoadData();
        _listener.UpdateState(STATE_CHECK_VERSTION);
        PostVerstion();
    }

    
    public  void PostVerstion()
    {
       
        // The body is the JSON form of a request that carries only the channel id. The reply
        // arrives in FinishedGetVersion.
        UIRQGetVerstion rq           = new UIRQGetVerstion();
        rq.channelId                 = GEGameUserRegister.Instance.ChannelId;
        string str                   = LitJson.JsonMapper.ToJson(rq);
        BXHttpUtils.getInstance().PostJson(BXGETVERSTION, str, FinishedGetVersion);
    }

    
    /// <summary>
    /// A null response, an unparsable body or any returnResult other than SUCCESS ends in Fail. The
    /// version check is plain string equality, so any different version, higher or lower, starts an
    /// update, and an equal one finishes without downloading.
    /// </summary>
    public void FinishedGetVersion(HTTPRequest request, HTTPResponse response) {
        if (response == null) {
            _listener.Fail();
            return;
        }

        UIRPGetVerstion serverVersion = null;
        try {
            serverVersion = LitJson.JsonMapper.ToObject<UIRPGetVerstion>(response.DataAsText);
        }
        catch (Exception) {
            Debug.Log("Request Error! " + response.DataAsText);
        }

        if (serverVersion == null) {
            _listener.Fail();
            return;
        }
        _listener.UpdateState(STATE_CHECK_OVER);
        if (serverVersion.returnResult.Equals("SUCCESS")) {
            string verstion = serverVersion.newVersion;
            //和本地的版本比较
            if (!_geVerstion.verstion.Equals(verstion)) {
                _geVerstion.verstion = verstion;
                _geVerstion.newPath = serverVersion.newPath;
                StartCoroutine(Init());
            }
            else {
                _listener.Finish();
            }
        }
        else {
            _listener.Fail();
        }
    }
    /// <summary>
    /// 加载本地版本数据
    /// </summary>
    public void LoadData() {
        // A stored JSON record takes precedence. Only when none exists is a default built, and
        // only that path sets _isLoaded.
        if (_isLoaded) {
            return;
        }
        string gs = PlayerPrefs.GetString(GEVERSTION_RMS_NAME, string.Empty);
        if (!gs.Equals(string.Empty)) {
            _geVerstion = LitJson.JsonMapper.ToObject<GEVersion>(gs);
            return;
        }
        NewGameData();
        _isLoaded = true;
    }
    /// <summary>
    /// Default record: VERSTION_NAME, with the global data URL as its path.
    /// </summary>
    private void NewGameData() {
        _geVerstion = new GEVersion();
        _geVerstion.verstion = VERSTION_NAME;
        _geVerstion.newPath = GEUpdateGlobal.DataURL;
    }
    /// <summary>
    /// Called only when an update completes or when nothing needs downloading.
    /// </summary>
    private void SaveVerstionData() {
        if (_geVerstion == null) {
            return;
        }
        string str = LitJson.JsonMapper.ToJson(_geVerstion);
        PlayerPrefs.SetString(GEVERSTION_RMS_NAME,str);
    }

    /// <summary>
    /// Steps run in a fixed order. A failure reports a state code, calls Fail and stops the
    /// coroutine, leaving the saved version untouched.
    /// </summary>
    IEnumerator Init() {
#region 创建更新目录
        // The package folder must exist before downloaded files and the list are written into it.
        try {
            bool dirExists = Directory.Exists(GEUpdateGlobal.PACKAGE_RESOURCE_SOURCE_PATH);
            if (!dirExists) {
                Directory.CreateDirectory(GEUpdateGlobal.PACKAGE_RESOURCE_SOURCE_PATH);
                Debug.Log("create directory : " + GEUpdateGlobal.PACKAGE_RESOURCE_SOURCE_PATH);
            }
        }
        catch(Exception e) {
            _listener.UpdateState(ERROR_CREATE_DIRECTORY);
            _listener.Fail();
            Debug.LogError("create Directory failed:" + e.ToString()); 
                  
            yield break;
        }
#endregion
#region 读取本地文件 和服务器的文件
        // The local load is not checked for errors. If it fails, the old list stays empty and
        // every server file counts as needed.
        yield return StartCoroutine(LoadSFileInfo(true, _oldSFileList, _oldArtSFileList));
        _listener.UpdateState(STATE_DOWNFILE_INFO);
        _isLoadFileError = false;
        yield return StartCoroutine(LoadSFileInfo(false, _newSFileList, _newArtSFileList));
        if (_isLoadFileError) {
            _listener.Fail();
            yield break;
        }
        _packageTotal = _newSFileList.Count;
   
#endregion
        // Example: an old list {a.dat v3} and a server list {a.dat v4, b.dat v1} give both files,
        // because a.dat's version differs and b.dat is absent.
        List<SFile> needDownloadSFileList = new List<SFile>(); 
        foreach (SFile newSFile in _newSFileList) {   
            if (IsNeedDownload(newSFile)) {
                needDownloadSFileList.Add(newSFile);             
            }
        }
        _needUpdatePackageTotal = needDownloadSFileList.Count;
        _remainUpdatePackageCount = _needUpdatePackageTotal;
        Debug.Log("download file count = " + _needUpdatePackageTotal);
        // Nothing is new, so progress is reported as 1 of 1 and the version is saved so that the
        // next check finds the versions equal.
        if (_needUpdatePackageTotal == 0) {
            _listener.UpdateState(STATE_NOT_NEWFILE);
            _listener.DownLoaderProgress(1,1);
            _listener.Finish();
            SaveVerstionData();
            
            yield break;
        }
        #region 下载程序
        _listener.UpdateState(STATE_START_DOWNLOAD);
        // Starts progress at 0 of the total.
        _listener.DownLoaderProgress(_needUpdatePackageTotal - _remainUpdatePackageCount, _needUpdatePackageTotal);
        foreach (SFile tempSFile in needDownloadSFileList) {
            string fileName = tempSFile._fileName;
            _curUpdatePackageName = fileName;
            // The name comes from the server list, so it must resolve inside the package folder
            // before it is used in a URL and a write path.
            if (!IsInPackageFolder(fileName)) {
                Debug.LogError("download package error invalid file name " + fileName);
                _listener.UpdateState(ERROR_SAVEFILE);
                _listener.Fail();
                yield break;
            }
            // Files are fetched one at a time from GEUpdateGlobal.DataURL plus the file name.
            WWW www = new WWW(GEUpdateGlobal.DataURL + fileName);
            yield return www;
            if (www.error != null && www.error.Length > 0) {
                Debug.LogError("download package error " + www.error);
                _listener.UpdateState(ERROR_DOWNFILE);
                _listener.Fail();
                yield break;
            }
            // An empty body writes nothing, but the file is still recorded and counted as done.
            if (www.bytes.Length > 0) {
                try {
                    string str = GEUpdateGlobal.PACKAGE_RESOURCE_SOURCE_PATH + fileName;
                    File.WriteAllBytes(str, www.bytes);       
                }
                catch (Exception e) {
                    Debug.LogError("download package error " + e.Message);
                    _listener.UpdateState(ERROR_SAVEFILE);
                    _listener.Fail();
                    yield break;
                }
            }
            // Recorded only after a successful write, so the in-memory old list matches the disk.
            UpdateSFileInfo(tempSFile);
            _remainUpdatePackageCount--;
            _listener.DownLoaderProgress(_needUpdatePackageTotal - _remainUpdatePackageCount, _needUpdatePackageTotal);
        }
        needDownloadSFileList.Clear();
        _listener.UpdateState(STATE_FINSHE_DOWNLOAD);
        #endregion
        #region 保存新的列表文件
        // The server list is saved in the package folder. Later launches prefer this copy over
        // streaming assets, so files downloaded here count as current.
        string gsLocalArtPath = GEUpdateGlobal.PACKAGE_RESOURCE_SOURCE_PATH + ART_CONFIG_FINE_NAME;
        bool isArtSaveSucess = SaveFile(gsLocalArtPath, _newArtSFileList);
        if (!isArtSaveSucess) {
            _listener.UpdateState(ERROR_SAVEL_FINLE_INFO);
            _listener.Fail();
            yield break;
        }
        _listener.UpdateState(STATE_FINSHE_INFO);
        #endregion
        if (_remainUpdatePackageCount <= 0) {
            _listener.Finish();
            SaveVerstionData();
        }
        else {
            _listener.Fail();
        }

    }
    /// <summary>
    /// Builds &lt;list&gt;&lt;sFile fileName=".." version=".."/&gt;...&lt;/list&gt; in memory with
    /// four-space indentation, then writes the bytes to path. Only the write is guarded: it returns
    /// false if the write throws and true otherwise. MemoryStream.ToArray still returns the data
    /// after the writer closes the stream.
    /// </summary>
    public bool SaveFile(string path, List<SFile> sFileList) {
        using (MemoryStream stream = new MemoryStream()) {
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 4;
            writer.WriteStartDocument(); //xml头部
            writer.WriteStartElement("list");
 
                foreach (SFile sFile in sFileList) {
                    writer.WriteStartElement("sFile");
                    MyXmlTools.AddXmlElement(writer, "fileName", sFile._fileName);
                    MyXmlTools.AddXmlElement(writer, "version", sFile._version);
                    writer.WriteEndElement();
 
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();

            try {
                File.WriteAllBytes(path, stream.ToArray());
            }
            catch (Exception) {
                return false;
            }
            return true;         
        }
    }
    /// <summary>
    /// Resolves the package folder plus fileName to a full path and accepts it only if it lies
    /// strictly below the folder. "a.dat" passes, while "../a.dat" or the folder itself fails.
    /// Empty names, and paths that make GetFullPath throw, return false.
    /// </summary>
    private static bool IsInPackageFolder(string fileName) {
        if (string.IsNullOrEmpty(fileName)) {
            return false;
        }
        try {
            string basePath = GEUpdateGlobal.PACKAGE_RESOURCE_SOURCE_PATH;
            // The trailing separator keeps a sibling folder whose name merely begins with the
            // root's name from matching the ordinal prefix test.
            string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(basePath + fileName);
            return full.StartsWith(root, StringComparison.Ordinal) && full.Length > root.Length;
        }
        catch (Exception) {
            return false;
        }
    }
    /// <summary>
    /// Updates the version of the first entry with the same name in place, or appends the entry
    /// when the name is new.
    /// </summary>
    private void UpdateSFileInfo(SFile newSFile ) {
        bool isExit = false;
        foreach (SFile oldSFile in _oldSFileList) {
            if (newSFile._fileName == oldSFile._fileName) {
                isExit = true;
                oldSFile._version = newSFile._version;
                break;
            }
        }
        if (!isExit) {
            _oldSFileList.Add(newSFile);
        }
    }
    /// <summary>
    /// A file is skipped only when an old entry matches both its name and its version.
    /// </summary>
    private bool IsNeedDownload(SFile newSFile) {
        foreach (SFile oldSFile in _oldSFileList) {
            if (newSFile._fileName == oldSFile._fileName && newSFile._version == oldSFile._version) {
                return false;
            }
        }

        Debug.Log("NeedDownload file:" + newSFile._fileName);
        return true;
    }
    /// <summary>
    /// 加载本地或者服务器上的 SFile 文件列表
    /// </summary>
    /// <param name="isLocal">true 为本地 false 为服务器</param>
    /// <param name="sFileList"></param>
    /// <returns></returns>
    private IEnumerator LoadSFileInfo(bool isLocal, List<SFile> sFileList, List<SFile> artSFileList) {
        // The local load prefers the package-folder copy written by an earlier update, read
        // through the file URL prefix, and falls back to the copy shipped in streaming assets.
        // Whatever ends up in artSFileList is then appended to sFileList; after a failed load it
        // is empty.
        if (isLocal) {
            string sandboxArtPath = GEUpdateGlobal.PACKAGE_RESOURCE_SOURCE_PATH + ART_CONFIG_FINE_NAME;
            bool artExist = File.Exists(sandboxArtPath);
            if (artExist) {
                yield return StartCoroutine(LoadSFileInfo(GEUpdateGlobal.LOCAL_FILE_PATH_ROOT + sandboxArtPath, artSFileList));
            }
            else {
                string assetsPath = Application.streamingAssetsPath;
                string localArtPath = string.Format(GEUpdateGlobal.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}",assetsPath,"AssetBundlePackage/"+ART_CONFIG_FINE_NAME);
                yield return StartCoroutine(LoadSFileInfo(localArtPath, artSFileList));
            }
        }
        else {
            // The server copy lives at the data URL under the same name.
            string serverArtPath = GEUpdateGlobal.DataURL + ART_CONFIG_FINE_NAME;
            yield return StartCoroutine(LoadSFileInfo(serverArtPath, artSFileList));
        }
        //把所有要的文件放到列表中
        sFileList.AddRange(artSFileList);
    }
    private IEnumerator LoadSFileInfo(string path,List<SFile> sFileList) {
        yield return StartCoroutine(LoadFile(path, sFileList));
    }


    /// <summary>
    /// Clears the target list, fetches path through WWW and parses the result as XML. It then adds
    /// one SFile per child of the root list element, read from the fileName and version attributes.
    /// A fetch or parse failure sets _isLoadFileError, reports ERROR_LOADFINLE_INFO and leaves the
    /// list empty.
    /// </summary>
    public IEnumerator LoadFile(string path, List<SFile> sFileList) {
        Debug.Log("LoadFile="+path);
        if (sFileList == null) {
             sFileList = new List<SFile>(); 
        }
        else {
            sFileList.Clear();
        }
        WWW www = new WWW(path);
        yield return www;
        if (www.error != null) {
            Debug.LogError(www.error);
            _isLoadFileError = true;
            _listener.UpdateState(ERROR_LOADFINLE_INFO);
            yield break;
        }
        MemoryStream stream = null;
        try {
            stream = new MemoryStream(www.bytes);
        }
        catch(Exception e) {
            Debug.LogError(e.Message);
            _isLoadFileError = true;
            _listener.UpdateState(ERROR_LOADFINLE_INFO);
            yield break;
        }

        XmlDocument iDocument = new XmlDocument();
        // With no resolver, external DTDs and entities are not fetched while parsing.
        iDocument.XmlResolver = null;
        try {
            iDocument.Load(stream);
        }
        catch (Exception e) {
            Debug.LogError("Load Xml error :" + e.ToString());
            _isLoadFileError = true;
            _listener.UpdateState(ERROR_LOADFINLE_INFO);
            yield break;
        }

        XmlElement iRoot = iDocument["list"];

        // Takes every child element whatever its tag. A missing attribute becomes null through
        // XmlGetStr, which also logs it.
        foreach (XmlElement iObj in iRoot.SelectNodes("*")) {
            SFile sFile = new SFile();
            sFile._fileName = MyXmlTools.XmlGetStr(iObj,"fileName");
            sFile._version = MyXmlTools.XmlGetStr(iObj,"version");
            sFileList.Add(sFile);
        }
    }
}

/// <summary>
/// Two families of readers. XmlGet* read an attribute of the element, and XmlTagGet* read the text
/// of a child node selected by key. Both log and return a fallback (-1, null or an empty array)
/// when the key is missing, and text that does not parse becomes 0 through TryParse.
/// </summary>
public class MyXmlTools {
	
	public static int XmlGetInt( XmlElement element, string key) {
        XmlAttribute iAttri = element.GetAttributeNode ( key );         
        if ( iAttri == null ){ 
			Debug.LogError( "Xml error : cannot find key "+key );
			return -1;
		}
        string iVal= iAttri.Value; 
		// An empty value also gives -1, the same as a missing attribute, while "abc" gives 0.
		if( iVal == null|| iVal=="") return -1;
		int iReturn = 0; 
		int.TryParse( iVal, out iReturn ); 
		return iReturn;
	}
 
	public static string XmlGetStr( XmlElement element, string key ){
        XmlAttribute iAttri = element.GetAttributeNode( key );             
        if ( iAttri == null ){
			Debug.LogError( "Xml error : cannot find key "+key );
			return null;
		}
        string iVal = iAttri.Value;
		if( iVal == null|| iVal=="" )return iVal;
		return iVal;
	}
	
	public static float XmlGetFloat( XmlElement element, string key ) {
        XmlAttribute iAttri = element.GetAttributeNode( key );             
        if ( iAttri == null ){
			Debug.LogError( "Xml error : cannot find key "+key );
			return -1;
		}
        string iVal = iAttri.Value;
		if( iVal == null|| iVal=="") return -1;
		float iReturn = 0; 
		float.TryParse( iVal, out iReturn ); 
		return iReturn;
	}
	
	public static int[] XmlGetIntArray ( XmlElement element, string key ) {	
        XmlAttribute iAttri = element.GetAttributeNode( key );             
        if ( iAttri == null ){
			Debug.LogError( "Xml error : cannot find key "+key );
			return new int[0];
		}
        string iVal = iAttri.Value;	
		if( iVal == null || iVal=="") return new int[0];
		// Example: "4,x,7" gives [4,0,7].
		string[] iArray= iVal.Split (',');
        int[] iReturn = new int[iArray.Length];
		for( int i=0;i<iArray.Length;i++){
            int iValue = 0; 
			int.TryParse ( iArray[i], out iValue ); 
			iReturn[i] = iValue;
		}
		return iReturn;
	}
	
	public static float[] XmlGetFloatArray( XmlElement element, string key){	
        XmlAttribute iAttri = element.GetAttributeNode( key );             
        if ( iAttri == null ){
			Debug.LogError( "Xml error : cannot find key "+key );
			return new float[0];
		}
        string iVal = iAttri.Value; 
		if( iVal == null || iVal=="") return new float[0];
		string[] iArray= iVal.Split(',');
        float[] iReturn = new float[iArray.Length];
		for( int i=0;i<iArray.Length;i++){
            float iValue = 0; 
			float.TryParse ( iArray[i], out iValue ); 
			iReturn[i] = iValue;
		}
		return iReturn;
	}
	
	public static Vector2[] XmlGetPosArray( XmlElement element, string key){	
        XmlAttribute iAttri = element.GetAttributeNode( key );             
        if ( iAttri == null ){
			Debug.LogError( "Xml error : cannot find key "+key );
			return new Vector2[0];
		}
        string iVal = iAttri.Value; 
		if( iVal == null || iVal=="") return new Vector2[0];
		// Pairs are split on ';' and coordinates on ','. A pair with fewer than two parts stays
		// (0,0), and decimal coordinates parse as 0. Example: "1,2;5" gives [(1,2),(0,0)].
		string[] iArray= iVal.Split(';');
        Vector2[] iReturn = new Vector2[iArray.Length];
		int index= 0;
        foreach(string tempStr in iArray ){
			string[] iSplit = tempStr.Split(',');
			if(iSplit.Length>=2){
				int ix = 0,iy=0;
				int.TryParse( iSplit[0], out ix ); 
				int.TryParse( iSplit[1], out iy ); 
				iReturn[index] = new Vector2( ix, iy );
			}
			index++;
		}
		return iReturn;
	}

	/// <summary>
	/// Writes key="val" as an attribute of the element the writer has open, so it must come before
	/// that element's child content.
	/// </summary>
	public static void AddXmlElement( XmlTextWriter writer,string key ,string val) {
		writer.WriteStartAttribute( key, null );
		writer.WriteString( val );
		writer.WriteEndAttribute();
	}
	
	/// <summary>
	/// Joins the values with commas and no trailing comma: [1,2,3] gives "1,2,3", and an empty list
	/// gives an empty attribute.
	/// </summary>
	public static void AddXmlArray( XmlTextWriter writer,string key ,IList valList) {
		string val = string.Empty;
		for( int i=0;i<valList.Count;i++){
			val+=valList[i].ToString();
			if(i<valList.Count-1){
				val+=",";
			}
		}
		AddXmlElement (writer, key, val);
	}
	/// <summary>
	/// Writes &lt;key&gt;val&lt;/key&gt; as a child element rather than an attribute.
	/// </summary>
	public static void AddXmlTagElement( XmlTextWriter writer,string key ,string val) {
		writer.WriteStartElement (key);
		writer.WriteValue (val);
		writer.WriteEndElement();
	}
	
	public static void AddXmlTagArray( XmlTextWriter writer,string key ,IList valList) {
		string val = string.Empty;
		for( int i=0;i<valList.Count;i++){
			val+=valList[i].ToString();
			if(i<valList.Count-1){
				val+=",";
			}
		}
		AddXmlTagElement (writer, key, val);
	}
	
	/// <summary>
	/// key goes to SelectSingleNode, so it is an XPath relative to element; a plain name selects
	/// the first child with that tag.
	/// </summary>
	public static int XmlTagGetInt(XmlElement element, string key) {
		XmlNode node = element.SelectSingleNode (key);
		if (node == null) {
			Debug.LogError( "Xml error : cannot find key "+key );
			return -1;
		}
		string iVal = node.InnerText;
		if (iVal == null || iVal == "")
						return -1;
        int iReturn = 0;
		int.TryParse (iVal, out iReturn);
		return iReturn;
	}
	
	public static string XmlTagGetStr(XmlElement element, string key) {
		XmlNode node = element.SelectSingleNode (key);
		if (node == null) {
			Debug.LogError( "Xml error : cannot find key "+key );
			return null;
		}
		string iVal = node.InnerText;
		return iVal;
	}
	
	public static float XmlTagGetFloat(XmlElement element, string key) {
		XmlNode node = element.SelectSingleNode (key);
		if (node == null) {
			Debug.LogError( "Xml error : cannot find key "+key );
			return -1;
		}
		string iVal = node.InnerText;
		if (iVal == null || iVal == "")
						return -1;
        float iReturn = 0;
		float.TryParse (iVal, out iReturn);
		return iReturn;
	}
	
	public static int[] XmlTagGetIntArray(XmlElement element, string key) {
		XmlNode node = element.SelectSingleNode (key);
		if (node == null) {
			Debug.LogError( "Xml error : cannot find key "+key );
			return new int[0];
		}
		string iVal = node.InnerText;
		if (iVal == null || iVal == "")
						return new int[0];
		string[] iArray = iVal.Split (',');
		int[] iReturn = new int[iArray.Length];
		for (int i=0; i<iArray.Length; i++) {
            int iValue = 0;
			int.TryParse (iArray [i], out iValue);
			iReturn [i] = iValue;
		}
		return iReturn;
	}
	
	public static float[] XmlTagGetFloatArray(XmlElement element, string key) {
		XmlNode node = element.SelectSingleNode (key);
		if (node == null) {
			Debug.LogError( "Xml error : cannot find key "+key );
			return new float[0];
		}
		string iVal = node.InnerText;
		if (iVal == null || iVal == "")
						return new float[0];
		string[] iArray = iVal.Split (',');
		float[] iReturn = new float[iArray.Length];
		for (int i=0; i<iArray.Length; i++) {
            float iValue = 0; 
			float.TryParse (iArray [i], out iValue);
			iReturn [i] = iValue;
		}
		return iReturn;
	}
	
	/// <summary>
	/// Uses the same splitting as XmlGetPosArray, applied to the child node's text.
	/// </summary>
	public static Vector2[] XmlTagGetPosArray(XmlElement element, string key) {
		XmlNode node = element.SelectSingleNode (key);
		if (node == null) {
			Debug.LogError( "Xml error : cannot find key "+key );
			return new Vector2[0];
		}
		string iVal = node.InnerText;
		if (iVal == null || iVal == "")
						return new Vector2[0];
		string[] iArray = iVal.Split (';');
		Vector2[] iReturn = new Vector2[iArray.Length];
		int index = 0;
		foreach (string tempStr in iArray) {
			string[] iSplit = tempStr.Split (',');
			if (iSplit.Length >= 2) {
				int ix = 0, iy = 0;
				int.TryParse (iSplit [0], out ix);
				int.TryParse (iSplit [1], out iy);
				iReturn [index] = new Vector2 (ix, iy);
			}
			index++;
		}
		return iReturn;
	}
}
/// <summary>
/// Shape of the version service's JSON reply as mapped by LitJson. FinishedGetVersion reads
/// returnResult, newVersion and newPath.
/// </summary>
public class UIRPGetVerstion {
    public string returnCode;
    public string returnResult;
    //服务器地址 包含机器名+ip
    public string newPath;
    //版本号
    public string newVersion;
    public UIRPGetVerstion() {
    }
}

/// <summary>
/// JSON request body sent by PostVerstion.
/// </summary>
public class UIRQGetVerstion
{
    public string channelId;
}
