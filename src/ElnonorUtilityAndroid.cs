using UnityEngine;
using System.Collections;

/// <summary>
/// Static Android helpers that call Java through the Unity JNI bridge. Outside Android,
/// GetUnityActivity catches the exception and returns null.
/// </summary>
public class ElnonorUtilityAndroid
{
    /// <summary>
    /// Set while a share coroutine is running, so that repeated taps do not open several share
    /// sheets.
    /// </summary>
    private static bool mIsProcessing = false;
    private static AndroidJavaObject m_unityActivity = null;

    // ***** PRIVATE ****
    // This is a quick way to grab the android activity its a little slow if used every frame
    // if you need quick speed cache this out in a one of you class used often.
    private static AndroidJavaObject GetUnityActivity()
    {
        // The activity is looked up once and then cached. A failed lookup leaves the cache null,
        // so the next call tries again.
        if (m_unityActivity == null)
        {
            try
            {
                AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                m_unityActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            catch (AndroidJavaException ex)
            {
                Debug.Log("AndroidJavaException : " + ex.Message);
                m_unityActivity = null;
            }
        }
        return m_unityActivity;
    }

    // ***** PUBLIC ******

    // Check if a package name is installed
    public static bool IsPackageInstalled(string aPackageName)
    {
        // Returns false when there is no activity, so callers cannot tell "not installed" apart
        // from "could not check".
        AndroidJavaObject activity = GetUnityActivity();
        if (activity != null)
        {

            // Grab AndroidPackageManager
            int GET_META_DATA = (new AndroidJavaClass("android.content.pm.PackageManager")).GetStatic<int>("GET_META_DATA");

            // Grab from method getPackageManager();
            AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
            int GET_ACTIVITIES = (new AndroidJavaClass("android.content.pm.PackageManager")).GetStatic<int>("GET_ACTIVITIES");
            // getPackageInfo throws when the package is absent. The catch maps any exception to
            // false, and a successful call means the package is installed.
            try
            {
                // get the package & if exist will return it.
                packageManager.Call<AndroidJavaObject>("getPackageInfo", aPackageName, GET_ACTIVITIES);
                return true;
            }
            catch
            {
                return false;
            }
        }
        return false;
    }

    // Return the application package name, usefull to return the real ID
    public static string GetPackageName()
    {
        // This placeholder is returned when there is no activity or the Java call fails.
        string pName = "Not Set";
        AndroidJavaObject activity = GetUnityActivity();
        if (activity != null)
        {
            try
            {
                pName = activity.Call<string>("getPackageName");
            }
            catch (AndroidJavaException ex)
            {
                Debug.Log("AndroidJavaException : " + ex.Message);
            }
        }
        return pName;
    }

    public static string GetGameName()
    {
        string appName = "Not found";
        // This looks up the activity directly instead of using the cache, so a failed lookup
        // throws here rather than returning the placeholder.
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        if (activity != null)
        {
            try
            {
                // If the activity cannot be found, the lookup returns the placeholder name and
                // getPackageInfo throws. The catch then sets appName to an empty string.
                string packageName = GetPackageName();
                AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
                AndroidJavaObject appInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, 0);
                AndroidJavaObject ApplicationInfo = appInfo.Get<AndroidJavaObject>("applicationInfo");
                // getApplicationLabel returns a CharSequence, so toString is needed to get a C#
                // string.
                AndroidJavaObject appExName = packageManager.Call<AndroidJavaObject>("getApplicationLabel", ApplicationInfo);
                appName = appExName.Call<string>("toString");
            }
            catch (AndroidJavaException ex)
            {
                Debug.Log("AndroidJavaException : " + ex.Message);
                // A failure returns an empty string, not the "Not found" default, which is only
                // returned when activity is null.
                appName = string.Empty;
            }
        }
        return appName;
    }

    public static void ShareApUrl(MonoBehaviour aMonoBehavior)
    {
        // The call is ignored while a share is already in progress.
        if (!mIsProcessing)
            aMonoBehavior.StartCoroutine(ShareAppUrlHandler());
    }

    // ***** UTILITY METHODS THAT CAN BE CALLED DIRECTLY *****
    // Called via a routine not public called directly

    public static IEnumerator ShareAppUrlHandler()
    {
        // Notes, Added title / header tags for facebook incase user choose Messenger. Else messenger share the URL and blank subject/  body.
        string subject = "Game for You";
        //On Google PlayStore, market:// links will launch the Play Store App on any Android Device. On Amazon Appstore, amzn:// links will launch the Amazon Appstore App on any Android Device. NOTE: the URL following the amzn:// protocol will always start with a /, even if the link has no trailing slash. market:// links must end with a trailing slash.
        string body = "Hi! sharing you awesome game " + GetGameName() + ". market://details?id=" + GetPackageName();

        // The flag is set before yielding, so a second call during the wait frame is rejected.
        mIsProcessing = true;
        // Waits until the frame has finished rendering before handing off to the Android share
        // sheet.
        yield return new WaitForEndOfFrame();

        // SHARE TO APP
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            // EXTRA_TITLE sets the chooser heading. EXTRA_SUBJECT is still added for apps that
            // read it, such as email clients.
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Share Via"); // Don't know why you cant set subject its first thing to appear in share menu, EXTRA_SUBJECT seems to be ignored but then used if you share to email app.
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
        // The flag is cleared as soon as startActivity returns, not when the user leaves the share
        // sheet.
        mIsProcessing = false;
    }
}
