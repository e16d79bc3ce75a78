// Stand-in for NGUI's NGUITools: AddChild clones a prefab under a parent, SetActive and Destroy hand on to the engine.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild (GameObject parent, GameObject prefab) {
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static void SetActive (GameObject go, bool state) {
		go.SetActive(state);
	}

	public static void Destroy (Object obj) {
		Object.Destroy(obj);
	}
}
