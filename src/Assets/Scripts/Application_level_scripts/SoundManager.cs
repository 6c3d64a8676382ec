/*
 * Plays background music and short effects through the AudioSource on the same object, and bridges
 * to the Android activity for ad and billing calls. Start sets the static Instance and keeps the
 * object across scenes, while InitAdState resets the static ad state and asks the activity for its
 * settings through AllgetInt. Methods that take one string, such as AdsIDPaySuccess, GGClose and
 * GGClose1, store what they receive in GGInt and the static timestamps. AllGGTimeChaPin and
 * AllGGTimeShipin then read those values to decide whether a request may go out, and
 * OnApplicationPause triggers the first check after a long stay in the background.
 */
using UnityEngine;
using System;
public class SoundManager : MonoBehaviour
{
    [HideInInspector]
    public AudioSource audio_source;
    public AudioClip first_gameplay_sound;
    public AudioClip second_gameplay_sound;
    public AudioClip PickupItemSound;
    public AudioClip Spinerroataion;
    public AudioClip button_sound_clip;
    public AudioClip EatingSound;
    public AudioClip DrinkingSound;
    public AudioClip SparkSound;

    /// <summary>
    /// Assigned in Start, not Awake, so it is null for any caller that runs before this object's
    /// Start.
    /// </summary>
    public static SoundManager Instance { get; set; }
    static float pauseContinueTime = 0;
    /// <summary>
    /// prePauseTime is the moment the app went to the background, and pauseContinueTime is how long
    /// it stayed there.
    /// </summary>
    static float prePauseTime = 0;
    /// <summary>
    /// Holds the mode string from AdsIDPaySuccess. Only "1", "2" and "3" enable the timed requests,
    /// and InitAdState sets it to "0".
    /// </summary>
    public static string GGInt ;//广告
    /// <summary>
    /// Callback stored by androidGGshipin and invoked with true by GGSuccess.
    /// </summary>
    public Action<bool> isGG;
    public static float StartGameTime = 0;//广告
    /// <summary>
    /// Time of the last GGClose1 call in a listed mode; 0 means none yet, which lets the first
    /// check pass.
    /// </summary>
    public static float GGTime=0;//插屏广告
    /// <summary>
    /// Time of the last request sent by either timing method, used for a 2-second guard against
    /// repeats.
    /// </summary>
    public static float GGRepeat=0;//广告重复调用
    public static bool GGIsReward ;//广告奖励
    public static bool isFrist;//穿山甲视频广告
    public static bool isSettingFrist;//穿山甲设置界面广告
    void Awake()
    {
       
        audio_source = GetComponent<AudioSource>();
       
    }
    public void InitAdState()
    {
        //初始化GGinit
        GGInt = "0";
        GGIsReward = false;
        isFrist= true;//穿山甲视频广告
        isSettingFrist = true;//穿山甲设置界面广告
		Debug.Log("挂载脚本"+ gameObject.name);
        androidAllgetInt();
    }
    void OnApplicationPause(bool pauseStatus)//切换前后台的调用
    {
        if (pauseStatus)
        {
            prePauseTime = Time.realtimeSinceStartup;
            Debug.Log("进入后台的时间"+ prePauseTime);
        }
        else
        {
            // For example, paused at 50 seconds and resumed at 65, the stay is 15 seconds. That
            // meets the 10-second threshold, so in modes "1" to "3" AllGGTimeChaPin runs.
            pauseContinueTime = Time.realtimeSinceStartup - prePauseTime;
            Debug.Log("回到游戏的时间" + Time.realtimeSinceStartup);
            Debug.Log("后台总停留时间" + pauseContinueTime);
            if (GGInt == "1"|| GGInt == "2"|| GGInt == "3")
            {
                if (pauseContinueTime >= 10)//超过10秒的后台变动
                    AllGGTimeChaPin();
            }
        }
    }
    //初始化广告
    public void androidGGinit()
    {
        GGIsReward = false;
        // Each Android method looks up UnityPlayer.currentActivity and calls a method of the given
        // name on it, so the activity must define that method; these calls only work in an Android
        // player.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");//创建类对象
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//获取活动(帮助类不需要定义)
        jo.Call("GGinit");
    }
    public void androidAllgetInt()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");//创建类对象
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//获取活动(帮助类不需要定义)

        jo.Call("AllgetInt");
    }
    //计费
    public void androidToast()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");//创建类对象
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//获取活动
        jo.Call("Toast");

    }
    //android调用广告视频
    public void androidGGshipin(string id,Action<bool>iscall)
    {
        // The callback is kept until the next call replaces it.
        isGG = iscall;
       
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");//创建类对象
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//获取活动(帮助类不需要定义)
        jo.Call("GGShiPin", id);
    }
    //计费取值
    public void JifeiIDSuccess(string msg)
    {
        Debug.Log( "计费取值" + msg); 
    }
    public void CeshiIDSuccess(string msg)
    {
        Debug.Log("测试取值" + msg);
    }
    //广告取值
    public void AdsIDPaySuccess(string msg)
    {
        Debug.Log( "广告取值" + msg);
        GGInt = msg;
        Debug.Log("广告实际取值" + GGInt);
    }
    //回调广告安装成功，奖励
    public void GGSuccess(string msg)
    {
        Debug.Log ("点击安装成功"+msg);
        // isGG must already have been set by androidGGshipin, or invoking it throws a
        // NullReferenceException.
        if(GGIsReward)
           isGG(true);
        else
            Debug.Log("视频不奖励");
    }
    //回调广告关闭
    public void GGClose(string msg)
    {
        Debug.Log("点击关闭成功激励" + msg);
        // Only mode "1" records StartGameTime here; the timing that the checks use is recorded in
        // GGClose1.
        if (GGInt == "1")
        {
            StartGameTime = Time.realtimeSinceStartup;//保存现在开始时间
        }
       
    }
    //android调用广告视频
    public void androidShipin( )
    {
        GGIsReward = false;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");//创建类对象
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//获取活动(帮助类不需要定义)
        jo.Call("GGShiPin");
    }
    public void AllGGTimeChaPin()
    {
        Debug.Log("设置所有插屏广告时间");
        // The minimum gap since the last close shrinks with the mode: 60 seconds for "1", 30 for
        // "2" and 15 for "3". In mode "2" with GGTime at 100, a call at 125 is skipped and a call
        // at 131 passes. It then also needs more than 2 seconds since GGRepeat, or only a log line
        // is written.
        if (GGInt == "1")//插屏奖励永久
        {
            if (GGTime == 0|| Time.realtimeSinceStartup - GGTime > 60)
            {
            
                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat= Time.realtimeSinceStartup;
                    androidGGinit();
                }
                else
                    Debug.Log("广告重复调用");
               
            }
        }
        else if (GGInt == "2")//插屏奖励多次
        {
            
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 30)
            {
                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;
                    androidGGinit();
                }
                else
                    Debug.Log("广告重复调用");
            }
              
        }
        else if (GGInt == "3")//插屏奖励未知
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime> 15)
            {
                
                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;
                    androidGGinit();
                }
                else
                    Debug.Log("广告重复调用");
            }
              
        }
    }
    /// <summary>
    /// Uses the same gaps and 2-second guard as AllGGTimeChaPin but sends androidShipin instead of
    /// androidGGinit. Both methods share GGTime and GGRepeat, so a request from one blocks the
    /// other for 2 seconds.
    /// </summary>
    public void AllGGTimeShipin()
    {
        Debug.Log("设置所有视频广告时间");
        if (GGInt == "1")//视频奖励永久
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 60)
            {

                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;
                    androidShipin();
                }
                else
                    Debug.Log("广告重复调用");

            }
        }
        else if (GGInt == "2")//视频奖励多次
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 30)
            {
                
                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;
                    androidShipin();
                }
                else
                    Debug.Log("广告重复调用");
            }
        }
        else if (GGInt == "3")//视频奖励未知
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 15)
            {
                
                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;
                    androidShipin();
                }
                else
                    Debug.Log("广告重复调用");
            }
        }
    }
    public void GGClose1(string msg)
    {
        Debug.Log("点击关闭成功" + msg);
        // Recording the close time starts the wait that both timing methods check.
        if (GGInt == "1" || GGInt == "2" || GGInt == "3")
        {
            GGTime = Time.realtimeSinceStartup;//保存现在开始时间
        }
    }

    // Start is called before the first frame update
    void Start()
    {
		// InitAdState runs before Instance is set, so the AllgetInt request goes out first.
		InitAdState();
        Instance = this;
        // Keeps this object and its AudioSource alive across scene loads.
        DontDestroyOnLoad(this.gameObject);

    }
    public void StartGamePlaySound()
    {
        // These music methods go through Instance, so they act on the kept object's AudioSource
        // even when called on another copy.
        Instance.audio_source.clip = first_gameplay_sound;
        Instance.audio_source.Play();
    }
    public void StartSecondGamePlaySound()
    {
        Instance.audio_source.clip = second_gameplay_sound;
        Instance.audio_source.Play();
    }
    public void StopGamePlaySound()
    {

        Instance.audio_source.Stop();
    }
    public void ButtonSound()
    {

        // PlayOneShot overlays the effect without replacing the music clip set on the source.
        audio_source.PlayOneShot(button_sound_clip);
    }
    public void SpinnerRotationSound()
    {
        audio_source.PlayOneShot(Spinerroataion);
    }
    public void PickUpItemSoundfun()
    {
        audio_source.PlayOneShot(PickupItemSound);
    }
    public void SparkSoundfun()
    {
        audio_source.PlayOneShot(SparkSound);
    }
    public void EatingSoundfun()
    {
        audio_source.PlayOneShot(EatingSound);
    }
    public void DrinkingSoundfun()
    {
        audio_source.PlayOneShot(DrinkingSound);
    }
}
