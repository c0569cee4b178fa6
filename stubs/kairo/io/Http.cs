// Stand-in for the kairo framework's Http: a synchronous HTTP request (System.Net.Http). After a
// request to a service CGI (under Config.URL_CGI) went through, it tells the service
// (KairoBase.Connected); the registration CGI's answer logs the player in to the service.
using System;
using System.Net.Http;
using kairo.common.cfg;
using kairo.unity.system;

namespace kairo.unity.io
{
	public static class Http
	{
		private static readonly HttpClient client_ = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		private static volatile string errorText_;

		/// <summary>
		/// GET, or POST of data when post is true; returns the response body. A failure or a non-2xx
		/// status throws, and GetErrorText then tells what went wrong.
		/// </summary>
		public static byte[] Connect(string url, byte[] data, bool post)
		{
			errorText_ = null;
			byte[] body;
			try
			{
				HttpRequestMessage req = new HttpRequestMessage(post ? HttpMethod.Post : HttpMethod.Get, url);
				if (post)
					req.Content = new ByteArrayContent(data ?? new byte[0]);
				using (HttpResponseMessage res = client_.Send(req))
				{
					if (!res.IsSuccessStatusCode)
						throw new HttpRequestException("HTTP " + (int)res.StatusCode + " " + res.ReasonPhrase, null, res.StatusCode);
					body = res.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				}
			}
			catch (Exception e)
			{
				errorText_ = e.Message;
				throw;
			}
			if (KairoBase.instance_ != null && url.StartsWith(Config.URL_CGI))
			{
				string cgi = url.Substring(Config.URL_CGI.Length).Split('?')[0];
				if (cgi == "regist.php")
					KairoBase.instance_.login_ = true;
				KairoBase.instance_.Connected(cgi, data, false);
			}
			return body;
		}

		/// <summary>The error of the last Connect when it failed, or null.</summary>
		public static string GetErrorText()
		{
			return errorText_;
		}
	}
}
