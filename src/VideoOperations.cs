using System;
using System.Globalization;
using UnityEngine;
using Pokkt;
using UnityEngine.UI;

/// <summary>
/// Sets up Pokkt in Awake, tracks whether a video is ready in isVideoDownloaded, and plays a
/// rewarded or unrewarded video on request.
/// </summary>
public class VideoOperations : MonoBehaviour
{
    private PokktConfig pokktConfig;

    public bool isVideoDownloaded;
    private float _totalPointsEarned = 0;
    bool incent = true;
    // The listeners on the SDK's shared dispatcher that use this object, taken off in OnDestroy.
    Action<string> videoCompleted, videoGratified;
    // Use this for initialization
    void Awake()
    {
        PokktManager.SetDebug(false);

        //Code To set init auto cache
        Storage.setAutoCaching(true);

        //Code to Config Pokkt SDK
        //Create instance class 'PokktConfig'
        //It contains all required information for pokkt
        pokktConfig = new PokktConfig();

        //Pass as String 
        pokktConfig.setSecurityKey("YOUR_SECURITY_KEY");

        //Pass as String 
        pokktConfig.setApplicationId("YOUR_APPLICATION_ID");

        //You can integrate PokktSDK in 3 ways independetly
        //INTEGRATION_TYPE_VIDEO - pokkt video offer
        //INTEGRATION_TYPE_INTERSTITIAL - pokkt interstitial ad
        //INTEGRATION_TYPE_OFFER_WALL - pokkt offer wall
        //INTEGRATION_TYPE_ALL - covers all three integration 
        pokktConfig.setIntegrationType(PokktIntegrationType.INTEGRATION_TYPE_ALL);

        /*if autoCacheIsOn is set true, the video will automatically start download when app starting. Otherwise use py.startCaching() method to cache video */
        //Pass as boolean
        pokktConfig.setAutoCacheVideo(Storage.getAutoCaching());

        //Code To Init Pokkt
        //static method 'initPokkt' accepts 'PokktConfig' object 
        PokktManager.initPokkt(pokktConfig);


        // These settings come after initPokkt, but this same pokktConfig object is later passed to
        // GetVideo and GetVideoNonIncent.
        pokktConfig.setThirdPartyUserId("123456");

        //Three methods(getVideo,getVideoNonIncent,getVideoNonIncentWithEvent accepts same pokktConfig instance
        //default skip time
        pokktConfig.setDefaultSkipTime(10);

        /*
         * You can send the screenName in the video player view for identification purpose
         * (published-> 'the name of the screen in which the pokkt ad is played').
         * This string will be send back to publisher in the popUpAction for the video ads
         * that has any popups. Default value is set as 'null'.
         */
        pokktConfig.setScreenName("sample_screen");


        //Register Event listener
        //note: This event is fired when video is closed
        PokktManager.Dispathcer.VideoClosedEvent += (message) =>
        {
            Debug.Log("======VideoClosedEvent======" + message);
        };

        //note: This event is fired when video is skipped
        PokktManager.Dispathcer.VideoSkippedEvent += (message) =>
        {
            Debug.Log("======VideoSkippedEvent======" + message);
        };

        //note: This event is fired when you skip video,(If video has ASE)
        PokktManager.Dispathcer.VideoCompletedEvent += videoCompleted = (message) =>
        {

            // Completion clears the ready flag, so PlayVideo shows the "not ready" toast until the
            // next download completes.
            isVideoDownloaded = false;
            Debug.Log("======VideoCompletedEvent======" + message);
        };

        //note: This event is fired when video is completed
        PokktManager.Dispathcer.VideoGratifiedEvent += videoGratified = (message) =>
        {

            // The message is parsed as a float with a dot, whatever the device's locale, but coins
            // get the truncated int: "12.7" adds 12.7 to the total but 12 coins. A message that is
            // not a number, or a coinsValue that is not a long, throws here before anything is
            // credited.
            _totalPointsEarned += float.Parse(message, CultureInfo.InvariantCulture);
            Debug.Log("VideoGratifiedEvent _totalPointsEarned 11:" + (int)float.Parse(message, CultureInfo.InvariantCulture));
            CONTROLLER.coinsValue = string.Empty + ((long.Parse(CONTROLLER.coinsValue)) + ((int)float.Parse(message, CultureInfo.InvariantCulture)) );
            MainMenu.instance.obj_PopupScript.showThePopupByLabel("Now you earned " + (int)float.Parse(message, CultureInfo.InvariantCulture) + " coins!");
            // Set after coinsValue so the label shows the new total.
            MainMenu.instance.uiLabelPlayerCoinsValueInLandPage.text = CONTROLLER.coinsValue;
            MainMenu.instance.googlePlayScript.updateTheCurrentCoinsAndXp();

            Storage.setAutoCaching(true);
        };

        //note: This event is fired when video is displayed
        PokktManager.Dispathcer.VideoDisplayedEvent += (message) =>
        {
            Debug.Log("======VideoDisplayedEvent======" + message);
        };

        //note: This event is fired when video is completed
        PokktManager.Dispathcer.DownloadCompletedEvent += OnDownloadCompleted;

        //note: This event is fired when video is failed to download
        PokktManager.Dispathcer.DownloadFailedEvent += (message) =>
        {
            Debug.Log("======DownloadFailedEvent======" + message);
        };

        // If a video is already available at startup, mark it ready through the same handler as
        // the download event. The vc value is only logged.
        if (PokktManager.IsVideoAvailable())
        {
            float _vc = PokktManager.GetVideoVc();
            OnDownloadCompleted(_vc+"");
        }
    }


    void OnDestroy()
    {
        PokktManager.Dispathcer.VideoCompletedEvent -= videoCompleted;
        PokktManager.Dispathcer.VideoGratifiedEvent -= videoGratified;
        PokktManager.Dispathcer.DownloadCompletedEvent -= OnDownloadCompleted;
    }

    private void OnDownloadCompleted(string message)
    {
        isVideoDownloaded = true;
        Debug.Log("======OnDownloadCompleted======" + message);
    }

    public void StartCaching()
    {
        //Code To cache the video
        PokktManager.CacheVideoCampaign();
    }

    /// <summary>
    /// Playing needs both SDK availability and a completed download, and each failure has its own
    /// toast.
    /// </summary>
    public void PlayVideo()
    {
        //getVideo() is incentive type, A video ad which offers virtual currency  after the entire video has been watched by the user
        //getVideoNonIncent() plays video ad which doesn't offer any virtual currency
        //Code To Check whether video is available for given config
        if (PokktManager.IsVideoAvailable())
        {
            //Code To Check whether video is downloaded or not
            if (isVideoDownloaded)
            {
                // incent is only set by its initializer, so the rewarded path is taken.
                if (incent)
                {
                    //Code To Get incent video
                    PokktManager.GetVideo(pokktConfig);
                }
                else
                {
                    //Code To Get non-incent video
                    PokktManager.GetVideoNonIncent(pokktConfig);
                }
            }
            else
            {
                PokktManager.ShowToast("Pokkt-OfferVideo content is not ready!");
            }
        }
        else
        {
            PokktManager.ShowToast("Pokkt-OfferVideo content is not available!");
        }
    }
}
