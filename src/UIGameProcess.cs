/*
 * Shows update progress on a slider and a label. On Start it resets the bar, then adds a
 * GEHotDownloader to its own object and registers itself as that downloader's listener. The
 * downloader reports back through UpdateState, DownLoaderProgress, Finish and Fail. State codes
 * are mapped to fixed label texts. Finish and Fail both load the "GEInlet" scene one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGameProcess : MonoBehaviour,GEHotUpdateListener {
	public UISlider GameLoadProgress;
	public UILabel ProgressStr;

	/// <summary>
	/// Label texts for each downloader code. They are public static and not readonly, so other code
	/// can reassign them.
	/// </summary>
	public static string STATE_DOWNFILE_INFO = "下载配置文件";
	public static string STATE_START_DOWNLOAD = "开始下载文件";
	public static string STATE_FINSHE_DOWNLOAD = "完成下载";
	public static string STATE_FINSHE_INFO = "保存版本";
	public static string STATE_NOT_NEWFILE = "不需要更新";
	public static string STATE_CHECK_VERSTION = "版本检测";
	public static string STATE_CHECK_OVER = "检测版本完成";

	public static string ERROR_CREATE_DIRECTORY = "创建目录失败";
	public static string ERROR_LOADFINLE_INFO = "下载配置文件失败";
	public static string ERROR_DOWNFILE = "下载文件失败";
	public static string ERROR_SAVEFILE = "保存文件失败";
	public static string ERROR_SAVEL_FINLE_INFO = "保存配置文件失败";

	void Awake () {

	}
	// Use this for initialization
	void Start () {
		// Open runs first, so the bar shows 0 before the downloader can report.
		Open();
		createDownLoader();
	}

	void createDownLoader(){
		GEHotDownloader geGameUpdate = this.gameObject.AddComponent<GEHotDownloader>();
		// AddComponent runs the downloader's Awake before this line, so the listener is only set
		// afterwards.
		geGameUpdate.Listener = this;
	}

	public void Open(){
		SetProgress(0);
	}

	public void SetProgress(float val){
		// Clamps to the range 0 to 1: 1.5 shows a full bar and -0.2 an empty one.
		if(val > 1){
			val = 1;
		}
		if(val < 0){
			val = 0;
		}
		GameLoadProgress.value = val;
	}

	public void SetProgressStr(string val){
		ProgressStr.text = val;
	}

	/// <summary>
	/// Checks the code against each downloader constant in turn; an unmatched code leaves the label
	/// unchanged.
	/// </summary>
	public void UpdateState(int state){
		if(state == GEHotDownloader.STATE_CHECK_VERSTION){
			SetProgressStr(STATE_CHECK_VERSTION);
		}else if(state == GEHotDownloader.STATE_CHECK_OVER){
			SetProgressStr(STATE_CHECK_OVER);
		}else if(state == GEHotDownloader.STATE_DOWNFILE_INFO){
			SetProgressStr(STATE_DOWNFILE_INFO);
		}else if(state == GEHotDownloader.STATE_START_DOWNLOAD){
			SetProgressStr(STATE_START_DOWNLOAD);
		}else if(state == GEHotDownloader.STATE_FINSHE_DOWNLOAD){
			SetProgressStr(STATE_FINSHE_DOWNLOAD);
		}else if(state == GEHotDownloader.STATE_FINSHE_INFO){
			SetProgressStr(STATE_FINSHE_INFO);
		}else if(state == GEHotDownloader.ERROR_CREATE_DIRECTORY){
			SetProgressStr(ERROR_CREATE_DIRECTORY);
		}else if(state == GEHotDownloader.ERROR_LOADFINLE_INFO){
			SetProgressStr(ERROR_LOADFINLE_INFO);
		}else if(state == GEHotDownloader.ERROR_DOWNFILE){
			SetProgressStr(ERROR_DOWNFILE);
		}else if(state == GEHotDownloader.ERROR_SAVEFILE){
			SetProgressStr(ERROR_SAVEFILE);
		}else if(state == GEHotDownloader.ERROR_SAVEL_FINLE_INFO){
			SetProgressStr(ERROR_SAVEL_FINLE_INFO);
		}else if(state == GEHotDownloader.STATE_NOT_NEWFILE){
			SetProgressStr(STATE_NOT_NEWFILE);
		}
	}

	public void DownLoaderProgress(int progress,int fileNumMax){
		// Example: 3 of 12 files gives 0.25. With fileNumMax 0, a positive count gives infinity,
		// which is clamped to 1, while 0/0 gives NaN, which passes both checks and reaches the
		// slider.
		float val = (float)progress / (float)fileNumMax;
		SetProgress(val);
	}

	public void Finish(){
		SetProgressStr("更新完成!");
		// Forces the bar to full, whatever was reported before.
		DownLoaderProgress(1,1);

		// Delays the scene change, so the message stays on screen for one second.
		StartCoroutine(ChangeGEInlet());

	}

	public void Fail(){
		SetProgressStr("更新失败!");

		StartCoroutine(ChangeGEInlet());
	}

	IEnumerator ChangeGEInlet(){
		// WaitForSeconds counts scaled time, so a time scale of 0 holds the scene change back.
		yield return new WaitForSeconds(1);
		// Loads the scene by name, so "GEInlet" must be in the build's scene list.
		Application.LoadLevel("GEInlet");
	}
}
