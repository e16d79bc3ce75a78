using UnityEngine;

/// <summary>
/// Sits on each tiger; the spot index the tiger stands on, -1 until the board places it.
/// </summary>
public class TigerProperties : MonoBehaviour {
	public int positionInBoard = -1;
}
