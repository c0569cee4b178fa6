// Stand-in for the maker's and publisher's web servers (not rebuilt): an HTTP listener on this
// machine (setting GAME_SERVER_URL, default http://127.0.0.1:8780/) answering each CGI from its
// request: regist.php, dl.php (files from setting GAME_DL_DIR, default "res/dl"), save.php
// (uploads kept under <save folder>/cgi), gameoptions (the SDK options JSON) and selfsite (the
// self-site button's URL from setting GAME_SELF_SITE_URL).
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class CgiServer
{
	private static HttpListener listener_;

	public static string BaseUrl
	{
		get
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			url = string.IsNullOrEmpty(url) ? "http://127.0.0.1:8780/" : url;
			return url.EndsWith("/") ? url : url + "/";
		}
	}

	private static string SaveDir()
	{
		string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
		return Path.Combine(string.IsNullOrEmpty(dir) ? "save" : dir, "cgi");
	}

	/// <summary>Starts listening once; false if the address is not on this machine or is taken.</summary>
	public static bool Start()
	{
		if (listener_ != null)
			return true;
		Uri uri = new Uri(BaseUrl);
		if (!uri.IsLoopback)
			return false;
		try
		{
			HttpListener l = new HttpListener();
			l.Prefixes.Add(BaseUrl);
			l.Start();
			listener_ = l;
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning("[CgiServer] cannot listen on " + BaseUrl + ": " + e.Message);
			return false;
		}
		Thread t = new Thread(Loop);
		t.IsBackground = true;
		t.Start();
		return true;
	}

	private static void Loop()
	{
		while (listener_ != null && listener_.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = listener_.GetContext(); }
			catch (Exception) { return; }
			try
			{
				byte[] body = new byte[0];
				if (ctx.Request.HasEntityBody)
				{
					MemoryStream ms = new MemoryStream();
					ctx.Request.InputStream.CopyTo(ms);
					body = ms.ToArray();
				}
				int status = 200;
				byte[] res = Answer(ctx.Request.Url.AbsolutePath, ctx.Request.QueryString, body, ref status);
				ctx.Response.StatusCode = status;
				ctx.Response.OutputStream.Write(res, 0, res.Length);
			}
			catch (Exception e)
			{
				ctx.Response.StatusCode = 500;
				UnityEngine.Debug.LogWarning("[CgiServer] " + e.Message);
			}
			ctx.Response.Close();
		}
	}

	/// <summary>The reply body to one request.</summary>
	public static byte[] Answer(string path, NameValueCollection q, byte[] body, ref int status)
	{
		string name = path.Substring(path.LastIndexOf('/') + 1);
		switch (name)
		{
			case "regist.php":
				// No newer version than the one asking exists here, unless GAME_LATEST_VERSION says so.
				return Encoding.UTF8.GetBytes("OK\n" + (Environment.GetEnvironmentVariable("GAME_LATEST_VERSION") ?? q["ver"] ?? "0") + "\n");
			case "dl.php":
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DL_DIR") ?? Path.Combine("res", "dl");
				string file = Path.Combine(dir, Path.GetFileName(q["file"] ?? string.Empty));
				if (!File.Exists(file))
				{
					status = 404;
					return new byte[0];
				}
				byte[] data = File.ReadAllBytes(file);
				byte[] chunk = new byte[4 + data.Length];
				chunk[0] = (byte)(data.Length >> 24);
				chunk[1] = (byte)(data.Length >> 16);
				chunk[2] = (byte)(data.Length >> 8);
				chunk[3] = (byte)data.Length;
				data.CopyTo(chunk, 4);
				return chunk;
			}
			case "save.php":
			{
				Directory.CreateDirectory(SaveDir());
				string file = Path.GetFileName((q["file"] ?? "data") + "_" + (q["index"] ?? "0"));
				File.WriteAllBytes(Path.Combine(SaveDir(), file), body);
				return Encoding.UTF8.GetBytes("OK\n");
			}
			case "gameoptions":
			{
				string site = Environment.GetEnvironmentVariable("GAME_SITE_NAME") ?? "Site";
				string json = "{\"name\":\"" + site + "\",\"gid\":\"" + q["gid"] + "\",\"chid\":\"" + q["chid"] + "\",\"success\":\"1\",\"weburl\":\"" + BaseUrl + "site\",\"php_s_addr\":\"\",\"java_s_addr\":\"\",\"gdchannel\":\"" + q["chid"] + "\"}";
				return Encoding.UTF8.GetBytes(json);
			}
			case "selfsite":
			{
				// One entry "id~flag~url": flag 1 and the site URL when GAME_SELF_SITE_URL is set,
				// else flag 0 (no self-site button).
				string site = Environment.GetEnvironmentVariable("GAME_SELF_SITE_URL");
				return Encoding.UTF8.GetBytes((q["pid"] ?? "0") + (string.IsNullOrEmpty(site) ? "~0~" : "~1~" + site));
			}
			default:
				status = 404;
				return new byte[0];
		}
	}
}
