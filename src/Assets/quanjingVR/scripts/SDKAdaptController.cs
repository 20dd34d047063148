/*
 * Bridges game code to native ad and platform code. On iOS it uses externally linked functions; on
 * Android it calls methods on the Unity player's current activity. Each Android wrapper gets the
 * UnityPlayer class, fetches currentActivity, and calls the Java method of the same name with one
 * string. Any exception is logged, not thrown. SDKADBack turns incoming type strings into game
 * actions or stored settings. Awake sets the static instance, and Start then sends an empty string
 * to AdaptAndroidPanel.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class SDKAdaptController : MonoBehaviour {

    /// <summary>
    /// "__Internal" binds these functions to code linked statically into the app binary, as Unity
    /// does on iOS.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "SplashADShow")]
    public static extern void SplashADShow();//开屏广告 
    [DllImport("__Internal", EntryPoint = "BannerADShow")]
    public static extern void BannerADShow();//Banner广告 
    [DllImport("__Internal", EntryPoint = "VideoADShow")]
    public static extern void VideoADShow();//视频广告 
    [DllImport("__Internal", EntryPoint = "InterstitialADShow")]
    public static extern void InterstitialADShow();//插屏广告 
    [DllImport("__Internal", EntryPoint = "HideInterstitialADShow")]
    public static extern void HideInterstitialADShow(string isHide);//通过传入字符串控制iOS
    /// <summary>
    /// Assigned in Awake, so it holds the most recently awakened controller.
    /// </summary>
    public static SDKAdaptController instance;

    void Awake() {
        instance = this;
    }

    void Start() {
        AdaptAndroidPanel(string.Empty);
    }


    public void AdaptAndroidPanel(string str) {
        try {
            // The using blocks release the Java class and activity references after every call.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    jo.Call("AdaptAndroidPanel", str);
                }
            }
        } catch (Exception e) {
            Debug.Log(e.ToString());
        }
    }
    /// <summary>
    ///  Android 插屏广告
    /// </summary>
    /// <param name="isHide"></param>
    public void HideInterstitial(string isHide) {
        try {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    jo.Call("HideInterstitial", isHide);
                }
            }
        } catch (Exception e) {
            Debug.Log(e.ToString());
        }
    }
    /// <summary>
    /// Android 加载激励视频  
    /// </summary>
    /// <param name="type"></param>
    public void LoadRewardVideo(string type) {
        try {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    jo.Call("LoadRewardVideo", type);
                }
            }
        } catch (Exception e) {
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// SDK回调
    /// </summary>
    public void SDKADBack(string type) {
        // Matching is exact and case-sensitive. Any other string, such as "True", falls through
        // and does nothing.
        switch (type) {
            case "TYPE0":   //退出弹窗
                // Relies on MainController.MainInstance having been set before this message
                // arrives.
                MainController.MainInstance.GameHintShow();
                break;
            case "SPLASH":  //开屏broad广告
                // Once the splash ad reports back, the banner is requested through the iOS extern.
                BannerADShow();
                break;
            case "true":   // 固定显示平台默认结算界面
                // Stores 1 or 0 under "isResultDefault", so the choice persists across sessions
                // until another message overwrites it.
                PlayerPrefs.SetInt("isResultDefault", 1);
                break;
            case "false":  //显示各平台结算界面 
                PlayerPrefs.SetInt("isResultDefault", 0);
                break;
        }
    }
    /// <summary>
    /// Android退出提示界面
    /// </summary>
    /// <param name="message"></param>
    public static void ExitGame(string message) {
        try {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    jo.Call("ExitGame", message);
                }
            }
        } catch (Exception e) {
            Debug.Log(e.ToString());
        }
    }
    /// <summary>
    /// Android跳转链接
    /// </summary>
    /// <param name="message"></param>
    public static void WWWJumpURL(string message)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // The message string is passed through unchanged to the activity's WWWJumpURL
                    // method.
                    jo.Call("WWWJumpURL", message);
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }
}
