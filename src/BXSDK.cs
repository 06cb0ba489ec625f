/*
 * Loads the channel configuration from streaming assets at startup. Once a device id is known, it
 * registers the user and seeds the statistics singleton. Start launches the LoadAssetBundle
 * coroutine, which parses the JSON into ChannelConfig and sets _isLoadConfig. Update polls until
 * both the config and the IMEI are ready, then runs its setup once.
 */
using UnityEngine;
using System.Collections;
using BestHTTP;
using LitJson;


public class ChannelConfig
{
	/// <summary>
	/// LitJson fills these fields from JSON keys with the same names.
	/// </summary>
	public int GameId;
	public string Channel;
    public string unKey;
    public bool IsCMGame;
    public ChannelConfig()
	{
	}
}

public class BXSDK : MonoBehaviour
{
	private ChannelConfig _channelConfig;

    private bool _isSendLoadImei = false;
	private bool _isLoadConfig = false;
	public BXSDK () 
	{
	}

	private void Start()
	{
        StartCoroutine(LoadAssetBundle());
	}

    private IEnumerator LoadAssetBundle()
    {
		Debug.Log("BX LoadAssetBundle 1:");
		string assetsPath = Application.streamingAssetsPath;

		string configPath = string.Format(GEUpdateGlobal.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.bytes", assetsPath, "channel");

		WWW effectwww = new WWW(configPath);
        yield return effectwww;
		// An empty file stops here and leaves _isLoadConfig false, so Update never runs its setup.
		if (effectwww.text == null || effectwww.text.Equals(string.Empty))
		{
			Debug.Log("BX LoadAssetBundle 2:" + effectwww.text);
			effectwww = null;
			yield break;
		}

		_channelConfig = JsonMapper.ToObject<ChannelConfig>(effectwww.text);
		GEGameUserRegister.Instance.ChannelConfig = _channelConfig;

		BXUmSDK.Init(_channelConfig.unKey, _channelConfig.Channel);


		_isLoadConfig = true;
		effectwww = null;
		Debug.Log("BX LoadAssetBundle :" + _channelConfig.Channel);
    }

	private void Update()
	{
        if(_isSendLoadImei)
        {
            return;
        }
        if(!_isLoadConfig)
        {
            return;
        }

		//第一次进入游戏 抛出IMEI码
		if (Application.isEditor || !BXStatisticsManage.getInstance().Imei.Equals(BXStatisticsManage.IMEI_NONE))
        {
			// In the editor the IMEI check is skipped, so setup runs with whatever Imei holds,
			// which is IMEI_NONE by default.
			GEGameUserRegister.Instance.Init(_channelConfig.Channel, "1.0.0", BXStatisticsManage.getInstance().Imei);
			GEGameUserRegister.Instance.LoadData();

			BXStatisticsManage.getInstance().ChannelId = _channelConfig.Channel;
			BXStatisticsManage.getInstance().GameId = string.Empty + _channelConfig.GameId;

            // Setting this flag makes every later Update return at once.
            _isSendLoadImei = true;

			Debug.Log("BX LoadAssetBundle Update :" + BXStatisticsManage.getInstance().Imei);
		}
	}
}
