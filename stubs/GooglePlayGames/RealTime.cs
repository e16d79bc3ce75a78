// Stand-in for the Google Play Games plugin's real-time multiplayer: rooms that are set up but in which no peer joins on this machine (only an accepted invitation's inviter, or a player the host has join); messages sent are recorded.
using System.Collections.Generic;
using System.Text;

namespace GooglePlayGames
{
	public interface RealTimeMultiplayerListener
	{
		void OnRoomSetupProgress(float percent);
		void OnRoomConnected(bool success);
		void OnLeftRoom();
		void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
	}

	public class Participant
	{
		public string ParticipantId { get; internal set; }
		public string DisplayName { get; internal set; }
	}

	public class Invitation
	{
		public string InvitationId { get; internal set; }
		public Participant Inviter { get; internal set; }
		public uint Variant { get; internal set; }
	}

	public class RealTimeMultiplayerClient
	{
		/// <summary>Every message sent to a room, as UTF-8 text, oldest first.</summary>
		public static readonly List<string> sentMessages = new List<string>();

		readonly PlayGamesPlatform platform;
		readonly List<Invitation> invitations = new List<Invitation>();
		RealTimeMultiplayerListener room;	// the listener of the room set up or joined; null when none
		Participant peer;	// the other player in the room, when one is there
		int invitationCount;

		internal RealTimeMultiplayerClient(PlayGamesPlatform platform)
		{
			this.platform = platform;
		}

		public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			SetUpRoom(listener);
		}

		/// <summary>No one can be picked on this machine, so the room is set up for an invitee who never joins.</summary>
		public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			SetUpRoom(listener);
		}

		/// <summary>The inviter waits in the room, so it connects with the inviter as the peer.</summary>
		public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener)
		{
			Invitation invitation = invitations.Find(i => i.InvitationId == invitationId);
			if (invitation == null) { listener.OnRoomConnected(false); return; }
			invitations.Remove(invitation);
			SetUpRoom(listener);
			peer = invitation.Inviter;
			listener.OnRoomConnected(true);
		}

		public void DeclineInvitation(string invitationId)
		{
			invitations.RemoveAll(i => i.InvitationId == invitationId);
		}

		public void SendMessageToAll(bool reliable, byte[] data)
		{
			if (room != null) sentMessages.Add(Encoding.UTF8.GetString(data));
		}

		public void LeaveRoom()
		{
			if (room == null) return;
			RealTimeMultiplayerListener left = room;
			room = null;
			peer = null;
			left.OnLeftRoom();
		}

		/// <summary>The participants connected to the room: this player, and the inviter of an accepted invitation.</summary>
		public List<Participant> GetConnectedParticipants()
		{
			List<Participant> connected = new List<Participant>();
			if (room != null && platform.localUser != null) connected.Add(GetSelf());
			if (room != null && peer != null) connected.Add(peer);
			return connected;
		}

		public Participant GetSelf()
		{
			return platform.localUser == null ? null : new Participant { ParticipantId = "p:" + platform.localUser.id, DisplayName = platform.localUser.userName };
		}

		void SetUpRoom(RealTimeMultiplayerListener listener)
		{
			LeaveRoom();
			room = listener;
			// The service reports how far the setup got; with no peer joining it stops short of connected.
			listener.OnRoomSetupProgress(20f);
		}

		internal Invitation AddInvitation(string inviterName, uint variant)
		{
			Invitation invitation = new Invitation { InvitationId = "invitation" + (++invitationCount), Variant = variant, Inviter = Player(inviterName) };
			invitations.Add(invitation);
			return invitation;
		}

		/// <summary>The room set up, with no one in it yet, connects with the named player as the peer.</summary>
		internal bool Join(string name)
		{
			if (room == null || peer != null) return false;
			peer = Player(name);
			room.OnRoomConnected(true);
			return true;
		}

		static Participant Player(string name) { return new Participant { ParticipantId = "p:player:" + name, DisplayName = name }; }

		internal bool Receive(string senderId, byte[] data)
		{
			if (room == null) return false;
			room.OnRealTimeMessageReceived(true, senderId, data);
			return true;
		}
	}
}
