// Stand-in for Unity's WWW and WWWForm: posts the form over HTTP for real (urlencoded, or multipart with binary data).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public partial class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal readonly List<(string name, byte[] data, string file, string mime)> files = new List<(string, byte[], string, string)>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? "")); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
		public void AddBinaryData(string name, byte[] data, string fileName = "file.dat", string mimeType = "application/octet-stream")
		{
			files.Add((name, data, fileName, mimeType));
		}
	}

	/// <summary>The request runs when it is made, so the coroutine that yields it resumes on the next frame.</summary>
	public partial class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string error { get; private set; }
		byte[] bytes = new byte[0];
		public bool isDone { get { return true; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			try
			{
				var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (form != null && form.files.Count == 0) request.Content = new FormUrlEncodedContent(form.fields);
				else if (form != null)
				{
					var multi = new MultipartFormDataContent();
					foreach (var f in form.fields) multi.Add(new StringContent(f.Value), f.Key);
					foreach (var f in form.files)
					{
						var part = new ByteArrayContent(f.data);
						part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mime);
						multi.Add(part, f.name, f.file);
					}
					request.Content = multi;
				}
				HttpResponseMessage response = client.Send(request);
				bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
		}

		public void LoadImageIntoTexture(Texture2D tex)
		{
			// Reads the size from a PNG header; the pixels are not shown by anything here.
			if (bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
				tex.Resize(bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19], bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23]);
		}
		public void Dispose() { }
	}
}
