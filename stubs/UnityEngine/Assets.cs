// Stand-in for the Unity engine's assets, storage, logging and device services: Debug, PlayerPrefs
// (in memory), Resources, TextAsset, AudioClip, AssetBundle (a zip archive), WWW, Camera,
// Handheld, the Android bridge and the script attributes.
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Host.playerPrefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Host.playerPrefs[key] = value;
		}
	}

	public static class Resources
	{
		/// <summary>The asset the host registered at that path, else null.</summary>
		public static Object Load(string path)
		{
			Object asset;
			return Host.resources.TryGetValue(path, out asset) ? asset : null;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public class TextAsset : Object
	{
		private byte[] _bytes;

		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text))
		{
		}

		internal TextAsset(byte[] bytes)
		{
			_bytes = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(_bytes); }
		}

		public byte[] bytes
		{
			get { return _bytes; }
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// A zip archive: Load gives the entry of that name (with or without its extension) as a TextAsset.
	/// </summary>
	public class AssetBundle : Object
	{
		private ZipArchive _archive;

		internal AssetBundle(ZipArchive archive)
		{
			_archive = archive;
		}

		public Object Load(string name, Type type)
		{
			foreach (ZipArchiveEntry entry in _archive.Entries)
			{
				if (entry.FullName != name && Path.GetFileNameWithoutExtension(entry.FullName) != name)
					continue;
				using (MemoryStream stream = new MemoryStream())
				{
					entry.Open().CopyTo(stream);
					return new TextAsset(stream.ToArray());
				}
			}
			return null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			_archive.Dispose();
		}
	}

	/// <summary>
	/// Fetches at once: file:// URLs and plain paths from disk, http:// through BestHTTP's client.
	/// error is null on success, else says what failed.
	/// </summary>
	public class WWW : IDisposable
	{
		public string error;
		public byte[] bytes = new byte[0];

		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("http://"))
				{
					using (HttpResponseMessage response = BestHTTP.HTTPRequest.client.GetAsync(url).Result)
					{
						if (!response.IsSuccessStatusCode)
							error = (int)response.StatusCode + " " + response.ReasonPhrase;
						else
							bytes = response.Content.ReadAsByteArrayAsync().Result;
					}
				}
				else
				{
					bytes = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring("file://".Length) : url);
				}
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		public void Dispose()
		{
			bytes = new byte[0];
		}

		public AssetBundle assetBundle
		{
			get
			{
				try
				{
					return new AssetBundle(new ZipArchive(new MemoryStream(bytes)));
				}
				catch (InvalidDataException)
				{
					return null;
				}
			}
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;

		/// <summary>The first camera in the scene.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.all)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && go.activeInHierarchy)
						return camera;
				}
				return null;
			}
		}
	}

	public enum FullScreenMovieControlMode
	{
		Hidden
	}

	public static class Handheld
	{
		/// <summary>No player here: the host reads which movie was asked for.</summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Host.MoviePlayed = path;
			Debug.Log("PlayFullScreenMovie " + path);
			return true;
		}
	}

	/// <summary>
	/// The TV box's Java side: every call is kept in Host.AndroidCalls, and CallStatic&lt;T&gt; returns
	/// the answer the host set for that method name, else default.
	/// </summary>
	public class AndroidJavaObject
	{
		protected string _name;

		internal AndroidJavaObject(string name)
		{
			_name = name;
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Host.AndroidCalls.Add(methodName + "(" + string.Join(",", args) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			CallStatic(methodName, args);
			object answer;
			return Host.AndroidAnswers.TryGetValue(methodName, out answer) ? (T)answer : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		internal Type requiredComponent;

		public RequireComponent(Type requiredComponent)
		{
			this.requiredComponent = requiredComponent;
		}
	}
}

namespace UnityEngine.Assertions
{
	public static class Assert
	{
	}
}
