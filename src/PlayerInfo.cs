/*
 * Plain data record of a player's name, age, matches and texture.
 */
using UnityEngine;

public class PlayerInfo {
		public string PlayerName;
		public string PlayerAge;
		public string PlayedMatches;
		public Texture2D playerTex;
		public bool achievement1;
		public bool achievement2;
}
