// Stand-in for Unity's UnityEngine.SocialPlatforms interfaces: the signed-in user and a leaderboard score, as the Google Play Games stand-in hands them out.
namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
	}

	public interface IScore
	{
		string userID { get; }
		/// <summary>The display name of the user who holds the score.</summary>
		string userName { get; }
		long value { get; }
		/// <summary>1 for the best score of the leaderboard.</summary>
		int rank { get; }
	}
}
