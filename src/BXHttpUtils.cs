using System;
using System.Collections;
using System.Text;
using BestHTTP;
using UnityEngine;
using UnityEngine.Assertions;


public class BXHttpUtils
{
    static BXHttpUtils _instance=null;

    public BXHttpUtils() { }

    static string URL_PARAM_CONNECT_FLAG = "&";

    public static BXHttpUtils getInstance()
    {
        if (null==_instance)
        {
            _instance = new BXHttpUtils();       
        }
        return _instance;
    }


   //call back方式的get请求
    public  void UrlGet(string url, Hashtable data, System.Action<HTTPRequest,HTTPResponse> callback) {
        string queryUrl =  getUrl(url,data);

        HTTPRequest request = new HTTPRequest(new Uri(queryUrl), HTTPMethods.Get, callback);
        request.Send();
    }

	/// <summary>
	/// Sends a GET request to the URL.
	/// </summary>
	/// <param name="url">URL.</param>
	public void UrlGet(string url,Action<HTTPRequest,HTTPResponse> callback){

        HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Get, callback);
        request.Send();
    }

    /// <summary>
    /// Sends a GET request to the URL.
    /// </summary>
    /// <param name="url">URL.</param>
    public void UrlGet(string url) {
            // Only this overload catches exceptions. A malformed url throws UriFormatException
            // from new Uri and is logged here, while the other overloads let it propagate.
            try
            {
            HTTPRequest request = new HTTPRequest(new Uri(url));
            request.Send();
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("{0}: {1}", e.Message, e.StackTrace));
            }
    }

	/// <summary>
	/// 该方法是将URL格式化，传入：page=1 & url = www.baidu.com
	/// 格式化后：www.baidu.com?page=1&url=www.baidu.com
	/// </summary>
	/// <returns>The URL.</returns>
	/// <param name="hash">Hash.</param>
	/// <param name="url">URL.</param>
	public string getUrl(string url, Hashtable hash) {
		// Appends "?" or "&" depending on whether url already has a query. Then it adds key=value&
		// for each entry, both URL-escaped, and drops the final "&". For example, "a/b" with {page=1} gives
		// "a/b?page=1". Hashtable order is not fixed, and a null value throws
		// NullReferenceException. With a null hash, the result ends in the bare separator.
		StringBuilder sb = new StringBuilder();
		sb.Append (url);

		//添加&
		if (url.IndexOf('?')==-1) {
			sb.Append("?");
		} else {
			sb.Append(URL_PARAM_CONNECT_FLAG);
		}

        if (hash == null)
        {
            return sb.ToString();
        }

		//添加url后续内容
		foreach (DictionaryEntry de in hash) {  
			sb.Append(Uri.EscapeDataString(de.Key.ToString()));
			sb.Append("=");
			sb.Append(Uri.EscapeDataString(de.Value.ToString()));  
			sb.Append(URL_PARAM_CONNECT_FLAG);
		}


		string queryUrl = sb.ToString ();

		//去除结尾多余的&
		if (URL_PARAM_CONNECT_FLAG.Equals (queryUrl.Substring (queryUrl.Length - 1, 1))) {
			queryUrl = queryUrl.Substring (0, queryUrl.Length - 1);
		}
		return queryUrl;
	}

    //send json data
    public void PostJson(string url, string jsonData, Action<HTTPRequest, HTTPResponse> callback) { 
        HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post,callback);
        // The body is the UTF-8 bytes of jsonData. A null jsonData throws ArgumentNullException
        // before anything is sent.
        request.RawData = System.Text.Encoding.UTF8.GetBytes (jsonData);
		request.Send ();
    }
}
