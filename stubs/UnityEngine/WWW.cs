// Stand-in for Unity's UnityEngine.WWW (headless): the constructor starts a real HTTP GET with .NET's HttpClient
// (which honours the environment's proxy settings). Yielded from a coroutine it is a nested IEnumerator, as
// Unity's CustomYieldInstruction is; to keep runs deterministic, its first MoveNext waits for the response
// (at most 15 s) and then ends, so the coroutine resumes as soon as the engine steps it again.
using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IEnumerator, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

		readonly Task task;
		byte[] m_Bytes = new byte[0];
		string m_Error;

		public WWW(string url)
		{
			this.url = url;
			task = Fetch(url);
		}

		async Task Fetch(string address)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(address).ConfigureAwait(false))
				{
					m_Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_Error = e is TaskCanceledException ? "Request timeout" : e.GetBaseException().Message;
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? m_Error : null; } }
		public byte[] bytes { get { return isDone ? m_Bytes : new byte[0]; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(m_Bytes) : ""; } }

		// Unity gives an 8x8 placeholder when the bytes are not an image.
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(8, 8);
				t.LoadImage(bytes);
				return t;
			}
		}
		public Texture2D textureNonReadable { get { return texture; } }

		// Unity's escaping: UTF-8 bytes, a space becomes '+', control, non-ASCII and URL-reserved bytes become
		// %xx with lower-case hex; letters, digits and - _ . * ( ) ~ stay as they are.
		public static string EscapeURL(string s)
		{
			if (s == null) return null;
			const string reserved = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(s))
			{
				if (b == (byte)' ') sb.Append('+');
				else if (b < 32 || b > 126 || reserved.IndexOf((char)b) >= 0) sb.Append('%').Append(b.ToString("x2"));
				else sb.Append((char)b);
			}
			return sb.ToString();
		}

		// IEnumerator, for `yield return www`.
		public object Current { get { return null; } }
		public bool MoveNext()
		{
			task.Wait(TimeSpan.FromSeconds(16));
			return false;
		}
		public void Reset() { }

		public void Dispose() { }
	}
}
