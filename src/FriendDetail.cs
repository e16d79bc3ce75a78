/*
 * Plain data record for one friend entry, holding name, XP and picture.
 */
using UnityEngine;

public class FriendDetail
{
		public string Name;
		public string XPs;
		public string userid;
		public string gid;
		public Texture2D playerTex;
		public bool isAvailable;
}
