/*
 * Click handler that starts Google Play sign-in only when not already signed in. It logs a
 * "Signin" click event either way.
 */
using UnityEngine;

public class SignInScript : MonoBehaviour
{
	public GooglePlayRTMScript gpRTM;
		
	public void OnClick ()
	{
		Debug.Log ("=====================Landing Page SignIn/PlayerName clicked===============");
		if (!GooglePlayRTMScript.isSigned) {	
			gpRTM.actionToSignInButton ();
		}
		Analytics.gua.sendEventHit ("Click", "Signin");
	}
}
