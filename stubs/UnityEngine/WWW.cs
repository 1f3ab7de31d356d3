// Stand-in for the Unity 4 engine: WWW (a real HTTP GET with a 3 s timeout).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
		Task<string> request;

		public WWW(string url)
		{
			request = http.GetStringAsync(url);
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }

		public string error
		{
			get
			{
				if (!request.IsCompleted || request.IsCompletedSuccessfully) return null;
				return request.IsCanceled ? "timed out" : request.Exception.InnerException.Message;
			}
		}
	}
}
