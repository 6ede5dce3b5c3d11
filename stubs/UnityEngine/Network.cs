// Stand-in for UnityEngine: WWW and WWWForm (real HTTP through HttpClient on a background task).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		/// <summary>
		/// Only string fields are kept; Unity's WWWForm also has an int overload of AddField and
		/// AddBinaryData.
		/// </summary>
		public void AddField(string fieldName, string value) { m_fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		// A fresh dictionary each time; callers may change it.
		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}

		internal byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in m_fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value ?? ""));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	/// <summary>
	/// Only POST constructors exist here; Unity's WWW also has a URL-only constructor that sends a
	/// GET.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		volatile bool m_isDone;
		string m_error;
		string m_text = "";

		// POST of the form's fields.
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		// POST of the bytes with those headers.
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			Task.Run(() => Send(url, postData ?? new byte[0], headers));
		}

		public bool isDone { get { return m_isDone; } }

		// Null on a 2xx answer, else what went wrong.
		public string error { get { return m_isDone ? m_error : null; } }

		public string text { get { return m_isDone ? m_text : ""; } }

		async Task Send(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
				{
					ByteArrayContent content = new ByteArrayContent(postData);
					if (headers != null)
					{
						foreach (KeyValuePair<string, string> h in headers)
						{
							if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
								content.Headers.ContentType = MediaTypeHeaderValue.Parse(h.Value);
							else if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value))
								content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					}
					request.Content = content;
					using (HttpResponseMessage response = await s_client.SendAsync(request).ConfigureAwait(false))
					{
						m_text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
						if (!response.IsSuccessStatusCode)
							m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				m_error = e.Message;
			}
			finally
			{
				m_isDone = true;
			}
		}
	}
}
