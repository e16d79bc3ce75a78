using UnityEngine;

/// <summary>
/// Sits on each goat; the spot index the goat stands on, -1 while it is off the board.
/// </summary>
public class GoatProperties : MonoBehaviour {
	public int positionInBoard = -1;
}
