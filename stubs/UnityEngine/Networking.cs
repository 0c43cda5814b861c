// Stand-in for the Unity engine: UnityWebRequest and WWW, each a real HTTP request made through
// HttpClient. The request runs to its end when it is sent, so the coroutine that waits on it goes
// on in the next frame.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data { get; internal set; }
		public string text { get; internal set; }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		public string url;
		public int timeout;
		public DownloadHandler downloadHandler = new DownloadHandler();
		public string error { get; private set; }
		public long responseCode { get; private set; }
		public bool isDone { get; private set; }
		public bool isNetworkError { get; private set; }
		public bool isHttpError { get; private set; }

		public bool isError
		{
			get { return isNetworkError; }
		}

		public static UnityWebRequest Get(string url)
		{
			return new UnityWebRequest { url = url };
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			HttpResult r = Http.Fetch(url, null, timeout);
			error = r.error;
			responseCode = r.code;
			isNetworkError = r.code == 0;
			isHttpError = r.code >= 400;
			downloadHandler.data = r.body;
			downloadHandler.text = r.text;
			isDone = true;
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation { webRequest = this };
			op.Finish();
			return op;
		}

		public AsyncOperation Send()
		{
			return SendWebRequest();
		}

		public void Dispose()
		{
		}
	}

	internal class HttpResult
	{
		public int code;
		public byte[] body = new byte[0];
		public string text = "";
		public string error;
	}

	internal static class Http
	{
		public static HttpResult Fetch(string url, Dictionary<string, string> form, int timeoutSeconds)
		{
			HttpResult r = new HttpResult();
			try
			{
				using (HttpClient client = new HttpClient())
				{
					// A timeout of zero or less becomes ten seconds in this stub, while in Unity a
					// UnityWebRequest timeout of 0 means no timeout.
					client.Timeout = TimeSpan.FromSeconds(timeoutSeconds > 0 ? timeoutSeconds : 10);
					HttpResponseMessage response = form == null
						? client.GetAsync(url).Result
						: client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
					r.code = (int)response.StatusCode;
					r.body = response.Content.ReadAsByteArrayAsync().Result;
					r.text = System.Text.Encoding.UTF8.GetString(r.body);
					if (r.code >= 400)
						r.error = "HTTP/1.1 " + r.code + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				Exception inner = e.InnerException ?? e;
				r.error = inner is System.Threading.Tasks.TaskCanceledException || inner is TimeoutException ? "Request timeout" : inner.Message;
			}
			return r;
		}
	}
}

namespace UnityEngine
{
	using UnityEngine.Networking;

	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly HttpResult result;

		public WWW(string url) : this(url, (WWWForm)null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			result = Http.Fetch(url, form == null ? null : form.fields, 0);
		}

		public string url { get; private set; }
		public string error { get { return result.error; } }
		public string text { get { return result.text; } }

		public Texture2D texture
		{
			// Gives a new blank 1×1 texture, ignoring the downloaded bytes, unlike Unity, which
			// decodes the image data.
			get { return new Texture2D(1, 1); }
		}

		public override bool keepWaiting
		{
			get { return false; }
		}

		/// <summary>
		/// Does nothing in this stub; Unity frees the request's native resources here.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>Escapes a string for a URL as Unity does: UTF-8 bytes as %XX, a space as '+'.</summary>
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}
}
