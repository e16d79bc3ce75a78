// Stand-in for the Facebook SDK (FB, FBResult, HttpMethod): init and login succeed as a local user, posts are kept in FB.posts.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }

	/// <summary>What a call hands to its callback: an error, or the response text.</summary>
	public class FBResult
	{
		public string Error { get; private set; }
		public string Text { get; private set; }
		public Texture2D Texture { get; private set; }

		public FBResult(string text, string error = null)
		{
			Text = text;
			Error = error;
		}
	}

	public static class FB
	{
		/// <summary>Setting: the local user that login signs in as.</summary>
		public static string localUserId = "100000000000001";
		public static string localUserName = "Local Player";

		/// <summary>A post made through Feed ("me/feed") or API: its fields and any image's bytes.</summary>
		public class Post
		{
			public string query;
			public Dictionary<string, string> fields = new Dictionary<string, string>();
			public byte[] image;
		}

		/// <summary>Every post made, oldest first, so a test can see what was shared.</summary>
		public static readonly List<Post> posts = new List<Post>();

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }
		public static string UserId { get { return IsLoggedIn ? localUserId : ""; } }

		/// <summary>For the host, with a fresh scene: not initialised, logged out, no posts.</summary>
		public static void Reset()
		{
			IsInitialized = IsLoggedIn = false;
			posts.Clear();
		}

		public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse)
		{
			IsInitialized = true;
			onInitComplete();
		}

		public static void Login(string scope, Action<FBResult> callback)
		{
			IsLoggedIn = true;
			callback(new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + localUserId + "\",\"name\":\"" + localUserName + "\",\"scope\":\"" + scope + "\"}"));
		}

		public static void Logout()
		{
			IsLoggedIn = false;
		}

		public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
			string picture, string mediaSource, string actionName, string actionLink, string reference,
			Dictionary<string, string[]> properties, Action<FBResult> callback)
		{
			var post = new Post { query = "me/feed" };
			post.fields["link"] = link;
			post.fields["name"] = linkName;
			post.fields["caption"] = linkCaption;
			post.fields["description"] = linkDescription;
			callback(Publish(post));
		}

		public static void API(string query, HttpMethod method, Action<FBResult> callback, WWWForm formData)
		{
			var post = new Post { query = query };
			if (formData != null)
			{
				foreach (var f in formData.fields) post.fields[f.Key] = f.Value;
				if (formData.files.Count > 0) post.image = formData.files[0].data;
			}
			callback(Publish(post));
		}

		static FBResult Publish(Post post)
		{
			posts.Add(post);
			return new FBResult("{\"id\":\"" + localUserId + "_" + posts.Count + "\"}");
		}
	}
}
