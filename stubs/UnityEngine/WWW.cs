// Stand-in for Unity's WWW: an HTTP GET started on construction; a coroutine that yields it
// resumes once isDone.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		/// <summary>
		/// Requests give up after ten seconds here, while Unity's WWW sets no timeout of its own.
		/// </summary>
		private static readonly HttpClient client_ = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task task_;
		private byte[] bytes_;
		private string error_;

		public WWW(string url)
		{
			task_ = Fetch(url);
		}

		public bool isDone
		{
			get { return task_.IsCompleted; }
		}

		public string error
		{
			get { task_.Wait(); return error_; }
		}

		public byte[] bytes
		{
			get { task_.Wait(); return bytes_; }
		}

		public string text
		{
			get { byte[] b = bytes; return b == null ? string.Empty : System.Text.Encoding.UTF8.GetString(b); }
		}

		private async Task Fetch(string url)
		{
			try
			{
				HttpResponseMessage res = await client_.GetAsync(url).ConfigureAwait(false);
				bytes_ = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!res.IsSuccessStatusCode)
					error_ = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
			catch (Exception e)
			{
				error_ = e.Message;
			}
		}
	}
}
