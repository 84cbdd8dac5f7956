using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Kept alive across scene loads so a single interstitial is preloaded on scene 1 and shown when
/// the build index equals ShowAdOnScene.
/// </summary>
public class AdModController : MonoBehaviour
{
    private InterstitialAd interstitial;
    private bool hasBeenShown = false;

    public string Android_id;
    public string Ios_id;

	public int ShowAdOnScene;

    void Awake()
    {
        // Without this, the object and its loaded ad would be lost on the next scene load, and
        // OnLevelWasLoaded would stop running.
        DontDestroyOnLoad(gameObject);
    }

    string getAndroidId(){
        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject contentResolver = activity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass settingsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
        return settingsSecure.CallStatic<string>("getString", contentResolver, "android_id");
    }

    public void PreloadAd(bool autoShow)
    {
        string theId = Android_id;
#if UNITY_IOS
        theId = Ios_id;
#endif

        // The previous ad object is destroyed before the field is replaced.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        interstitial = new InterstitialAd(theId);
        AdRequest.Builder requestBuilder = new AdRequest.Builder();
        // Debug builds register this device's android_id as a test device.
        if ( Debug.isDebugBuild ) {
            requestBuilder.AddTestDevice( getAndroidId() );
        }
        interstitial.LoadAd(requestBuilder.Build());
        // The ad is shown from AdLoaded as soon as loading finishes.
        if (autoShow)
        {
            interstitial.AdLoaded += Interstitial_AdLoaded;
        }
    }

    public void TryShow()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.AdClosed += Interstitial_AdClosed;
            interstitial.Show();
            hasBeenShown = true;
        }
    }

    public bool HasBeenShown
    {
        get
        {
            return hasBeenShown;
        }
    }

    /// <summary>
    /// Shows the ad now if it is ready, otherwise when AdLoaded fires.
    /// </summary>
    public void TryLoadAndShow()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            hasBeenShown = true;
        }
        else
        {
            interstitial.AdLoaded -= Interstitial_AdLoaded;
            interstitial.AdLoaded += Interstitial_AdLoaded;
        }
    }

    private void Interstitial_AdLoaded(object sender, EventArgs e)
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            hasBeenShown = true;
        }
        // The ad is destroyed once the user closes it.
        interstitial.AdClosed += Interstitial_AdClosed;
    }

    private void Interstitial_AdClosed(object sender, EventArgs e)
    {
        interstitial.Destroy();
    }

    
    /// <summary>
    /// level is the build index. When ShowAdOnScene is also 1, the fresh preload runs first, so the
    /// ad shows on AdLoaded.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level == 1)
        {
            this.PreloadAd(false);
        }

		if (level == ShowAdOnScene)
		{
			this.TryLoadAndShow();
		}

    }
}
