// Stand-in for NGUI's UIGrid and UIScrollView: the grid lays its active children out in cells (rows of maxPerLine, or one column); the scroll view lays out its grids at once.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>Cells per row; 0 puts every child in one column.</summary>
	public int maxPerLine = 0;
	public bool repositionNow = false;

	void Start () {
		Reposition();
	}

	void Update () {
		if (repositionNow) Reposition();
	}

	public List<Transform> GetChildList () {
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i));
		return list;
	}

	public Transform GetChild (int index) {
		return GetChildList()[index];
	}

	internal void Reposition () {
		repositionNow = false;
		int cell = 0;
		foreach (Transform child in GetChildList()) {
			if (!child.gameObject.activeSelf) continue;
			int column = maxPerLine > 0 ? cell % maxPerLine : 0;
			int row = maxPerLine > 0 ? cell / maxPerLine : cell;
			child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, child.localPosition.z);
			cell++;
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>Nothing scrolls here, so the view is always at its start; this lays out the grids it holds
	/// that wait to be laid out, so the list shows from its first item now.</summary>
	public void ResetPosition () {
		foreach (UIGrid grid in GetComponentsInChildren<UIGrid>(true))
			if (grid.repositionNow) grid.Reposition();
	}
}
