// Stand-in for Unity (UnityEngine): WWW, a real HTTP GET through HttpClient.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task fetch;

		public WWW (string url)
		{
			fetch = Fetch (url);
		}

		async Task Fetch (string url)
		{
			try {
				using (HttpResponseMessage response = await client.GetAsync (url)) {
					text = await response.Content.ReadAsStringAsync ();
					if (!response.IsSuccessStatusCode) {
						error = string.Format ("{0} {1}", (int)response.StatusCode, response.ReasonPhrase);
					}
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}

		/// <summary>True once the server answered or the request failed.</summary>
		public bool isDone { get { return fetch.IsCompleted; } }

		public string text { get; private set; }

		public string data { get { return text; } }

		/// <summary>Null on success.</summary>
		public string error { get; private set; }

		public void Dispose ()
		{
		}
	}
}
