/*
 * Plain data record of one match, with every field kept as a string.
 */
using UnityEngine;

public class MatchInfo 
{
		public string opponentid;
		public string result;
		public string reward;
		public string board;
		public string face;
		public string statistics;
}
