// Stand-in for the BestHTTP client: a small working replacement over HttpClient. Send makes the
// real request through .NET's default proxy (so http_proxy decides where it goes) and calls back
// with the response, or with null when no answer came.
using System;
using System.Net.Http;
using System.Text;

namespace BestHTTP
{
	public enum HTTPMethods
	{
		Get,
		Post
	}

	public class HTTPRequest
	{
		internal static readonly HttpClient client = new HttpClient();

		private Uri _uri;
		private HTTPMethods _method;
		private Action<HTTPRequest, HTTPResponse> _callback;

		public byte[] RawData;

		public HTTPRequest(Uri uri) : this(uri, HTTPMethods.Get, null)
		{
		}

		public HTTPRequest(Uri uri, HTTPMethods method, Action<HTTPRequest, HTTPResponse> callback)
		{
			_uri = uri;
			_method = method;
			_callback = callback;
		}

		public void Send()
		{
			HttpRequestMessage message = new HttpRequestMessage(_method == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, _uri);
			if (RawData != null)
				message.Content = new ByteArrayContent(RawData);
			HTTPResponse response = null;
			try
			{
				using (HttpResponseMessage answer = client.SendAsync(message).Result)
				{
					response = new HTTPResponse(answer.ReasonPhrase, answer.Content.ReadAsByteArrayAsync().Result);
				}
			}
			catch (AggregateException)
			{
			}
			if (_callback != null)
				_callback(this, response);
		}
	}

	public class HTTPResponse
	{
		private byte[] _data;

		public string Message;

		internal HTTPResponse(string message, byte[] data)
		{
			Message = message;
			_data = data;
		}

		public string DataAsText
		{
			get { return Encoding.UTF8.GetString(_data); }
		}
	}
}
