/*
 * Click handler that signs out of Google Play only when signed in. It logs a "SignOut" click event
 * either way.
 */
using UnityEngine;

public class SignOutScript : MonoBehaviour
{
	public GooglePlayRTMScript gpRTM;
	
	public void OnClick ()
	{
		Debug.Log ("=====================Landing Page SignOut clicked===============");
		if (GooglePlayRTMScript.isSigned) {
			gpRTM.actionToSignOutButton ();
		}
		Analytics.gua.sendEventHit ("Click", "SignOut");
	}
}
