// Stand-in for the game's save server (saveData.php, getData.php) and the house-ads server that FenrolorAds reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.Json;

public class Program
{
	static Dictionary<string, string> saves = new Dictionary<string, string>();

	public static void Main(string[] args)
	{
		string root = "http://127.0.0.1:" + args[0] + "/";
		byte[] png = blankPng();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(root);
		listener.Start();
		Console.WriteLine("Listening on " + root);
		while (true)
		{
			HttpListenerContext ctx = listener.GetContext();
			Dictionary<string, string> query = parseQuery(ctx.Request.Url.Query);
			string path = ctx.Request.Url.AbsolutePath;
			string key = get(query, "game_id") + "/" + get(query, "device_id");
			Console.WriteLine(ctx.Request.HttpMethod + " " + path);
			if (path == "/saveData.php")
			{
				saves[key] = get(query, "dataSave");
				reply(ctx, "application/json", result(0, "success", string.Empty));
			}
			else if (path == "/getData.php")
			{
				if (saves.ContainsKey(key))
				{
					reply(ctx, "application/json", result(0, "success", saves[key]));
				}
				else
				{
					reply(ctx, "application/json", result(1, "no data for this device", string.Empty));
				}
			}
			else if (path == "/ads.php")
			{
				string ads = JsonSerializer.Serialize(new Dictionary<string, object>
				{
					{"errorCode", 0},
					{"msg", "success"},
					{"data", new Dictionary<string, object>
						{
							{"banner_percent", 30},
							{"icon", root + "icon.png"},
							{"banner_320x240", root + "banner_320x240.png"},
							{"banner_240x320", root + "banner_240x320.png"},
							{"link_chplay", "market://details?id=" + get(query, "package")},
							{"link_appstore", "itms-apps://itunes.apple.com/app/" + get(query, "package")}
						}
					}
				});
				reply(ctx, "application/json", Encoding.UTF8.GetBytes(ads));
			}
			else if (path.EndsWith(".png"))
			{
				reply(ctx, "image/png", png);
			}
			else
			{
				ctx.Response.StatusCode = 404;
				ctx.Response.Close();
			}
		}
	}

	static string get(Dictionary<string, string> query, string name)
	{
		return query.ContainsKey(name) ? query[name] : string.Empty;
	}

	/// <summary>
	/// Undoes the game's URL escapes as PHP's $_GET does: %XX, and '+' for a space.
	/// </summary>
	static Dictionary<string, string> parseQuery(string query)
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		foreach (string pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int eq = pair.IndexOf('=');
			if (eq < 0)
			{
				values[WebUtility.UrlDecode(pair)] = string.Empty;
			}
			else
			{
				values[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
		}
		return values;
	}

	/// <summary>
	/// The form DataSyncController's Result reads: data is a string holding the saved JSON.
	/// </summary>
	static byte[] result(int errorCode, string msg, string data)
	{
		return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new Dictionary<string, object>
		{
			{"errorCode", errorCode},
			{"msg", msg},
			{"data", data}
		}));
	}

	static void reply(HttpListenerContext ctx, string type, byte[] body)
	{
		ctx.Response.ContentType = type;
		ctx.Response.ContentLength64 = body.Length;
		ctx.Response.OutputStream.Write(body, 0, body.Length);
		ctx.Response.Close();
	}

	/// <summary>
	/// A 1x1 white RGBA PNG.
	/// </summary>
	static byte[] blankPng()
	{
		MemoryStream raw = new MemoryStream();
		using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
		{
			z.Write(new byte[] { 0, 255, 255, 255, 255 }, 0, 5);
		}
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
		chunk(png, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
		chunk(png, "IDAT", raw.ToArray());
		chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void chunk(MemoryStream png, string type, byte[] data)
	{
		byte[] body = new byte[4 + data.Length];
		Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
		data.CopyTo(body, 4);
		writeInt(png, (uint)data.Length);
		png.Write(body, 0, body.Length);
		writeInt(png, crc(body));
	}

	static void writeInt(MemoryStream s, uint v)
	{
		s.Write(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
	}

	static uint crc(byte[] bytes)
	{
		uint c = 0xFFFFFFFF;
		foreach (byte b in bytes)
		{
			c ^= b;
			for (int k = 0; k < 8; k++)
			{
				c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
		}
		return ~c;
	}
}
