/*
 * Wraps the Facebook SDK for sharing. Start initializes the SDK once, a successful login leads to
 * a feed post announcing the player's XP, and shareImage uploads a screenshot of the current frame
 * as a photo. Results of init, login and publishing are logged and echoed to an optional status
 * label, which is checked for null before each use.
 */
using UnityEngine;
using System.Collections;
using Facebook;

public class FBManager : MonoBehaviour
{
    public UILabel statusLabel;
    // Use this for initialization
    void Start()
    {
        if (!FB.IsInitialized)
        {
            CallFBInit();
        } 
        else if(statusLabel != null)
        	statusLabel.text = "FB Already Initialised";
    }
    
    void Update()
    {
    }

    private void CallFBInit()
    {
        FB.Init(OnInitComplete, OnHideUnity, null); // Pass two delegates

    }

    private void OnInitComplete()
    {
        Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
        if(statusLabel != null)
        	statusLabel.text = "FB.Init completed: Is user logged in? " + FB.IsLoggedIn;
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? " + isGameShown);
        if(statusLabel != null)
        	statusLabel.text = "Is game showing? " + isGameShown;
		
    }

    /// <summary>
    /// Does nothing without internet. A logged-in user publishes at once; otherwise publishing
    /// waits for LoginCallback.
    /// </summary>
    public void CallFBLogin()
    {
		if(MainMenu.instance.checkTheInternet()){
	        if(!FB.IsLoggedIn)
	        FB.Login("public_profile,email,user_friends", LoginCallback);  // email-- permission taken from the user
			else{
				CallFBPublishScore();
			}
		}

    }

	/// <summary>
	/// Unlike CallFBLogin, this has no internet check, and it asks for publish_actions when not
	/// logged in.
	/// </summary>
	public void CallFBLoginForPublish(){
		if(FB.IsLoggedIn){
			CallFBPublishScore();
		}
		else
			FB.Login("publish_actions", LoginCallback);
	}
	
	/// <summary>
	/// Checks for an error first, then whether login actually happened, so a cancelled login with
	/// no error is reported as cancelled. Only a successful login leads to the feed post.
	/// </summary>
	void LoginCallback(FBResult result)
	{
		
		string test = null;

		if (result.Error != null)
			test = "Error Response:\n" + result.Error;
		else if (!FB.IsLoggedIn)
		{
			test = "Login cancelled by Player";
		}
		else
		{
			test = "Login was successful! : user id "+FB.UserId;
			CallFBPublishScore();
		}

		Debug.Log(test);
		
		if(statusLabel != null){
			statusLabel.text = test;
		}
	
	}
	
	private void CallFBLogout()
	{
		FB.Logout();
	}

	private void CallFBPublishScore()
	{
			string title = "Goats and Tigers 2",
			description = "I just scored "+CONTROLLER.xpValue+" xp in Goats And Tigers 2. Download it now!",
			url = "http://gamesite.example/html/goats-and-tigers.html";
				
			FB.Feed(toId: string.Empty,
					link: url,
					linkName: title,
					linkCaption: "HighScore",
					linkDescription: description,
					picture: string.Empty,
					mediaSource: string.Empty,
					actionName: string.Empty,
					actionLink: string.Empty,
					reference: string.Empty,
					properties: null,
					callback: PublishCallback
					);
	}
	
	void PublishCallback(FBResult result)
	{
		     string msg = null;
		
			// The checks run in order, so an error wins over any text or texture.
			if (!string.IsNullOrEmpty(result.Error))
				msg = "Error Response:\n" + result.Error;
			else if (!string.IsNullOrEmpty(result.Text))
				msg = "Success Response:\n" + result.Text;
			else if(result.Texture!=null)
				msg = "Success Response: texture\n";
			else
				msg = "Empty Response\n";
			
			Debug.Log("Publish Response : " + msg);
		
			if(statusLabel != null){
				statusLabel.text = msg;	
			}
	}

	public void shareImage()
	{
		if(FB.IsLoggedIn)
			StartCoroutine(TakeScreenshot());
	}

	/// <summary>
	/// Waits for the end of the frame so ReadPixels copies the finished render. RGB24 drops alpha,
	/// and the texture has no mipmaps.
	/// </summary>
	IEnumerator TakeScreenshot()
	{
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot , "InteractiveConsole.png");
		wwwForm.AddField("message", "Share via GoatsAndTigers");
		
		FB.API("me/photos", HttpMethod.POST, PublishCallback, wwwForm);

		// The PNG bytes were already encoded into the form, so the texture can be destroyed once
		// the request is issued.
		Destroy(tex);
	}
}
