/*
 * Routes two in-app purchase items to rewarded videos and grants the rewards when a video
 * completes. Start replaces the callbacks of IAPController's Money100 and Money200 items. On
 * success, each callback checks a daily counter in PlayerPrefs and either shows an Android toast
 * or asks the Java VideoLoader to play a video tagged "1" (skill points) or "2" (coins).
 * videoCompleted takes that tag as a string, raises the matching counter and applies the reward.
 * MApplication resets both counters each day.
 */
using UnityEngine;
using MiamiGame.Character.Stats;
using MiamiGame.Shop;
using MiamiGame.Character;

public class IAPMiamiManager : MonoBehaviour
{
    public AmmoShop AmmoShop;

    public UpgradeManager UpgradeManager;

    public int SpToAdd;

    public int MoneyToAdd;
    // Use this for initialization
    void Start()
    {
        
        Debug.Log("IAPMiamiManager name :" + gameObject.name);
        // Money100 is bound to the skill-point video and Money200 to the coins video.
        IAPController.Items[IAPController.Item.Money100].Callback = LoadSpVideo;
        IAPController.Items[IAPController.Item.Money200].Callback = LoadCoinsVideo;
        
    }


      /// <summary>
      /// Builds Android toast objects through JNI, using the application context and LENGTH_SHORT.
      /// Any object is accepted and turned into a Java string with ToString.
      /// </summary>
      private void toastText(object str)
    {

     
     AndroidJavaClass  UnityPlayer =new AndroidJavaClass("com.unity3d.player.UnityPlayer");
     AndroidJavaObject currentActivity =UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
     AndroidJavaClass  Toast = new AndroidJavaClass("android.widget.Toast");
     AndroidJavaObject context =currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        
        // Android widgets must be touched on the activity's UI thread, so the toast is posted
        // there rather than shown from Unity's thread.
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>{
        AndroidJavaObject javaString =new AndroidJavaObject("java.lang.String",str.ToString());

        Toast.CallStatic<AndroidJavaObject>("makeText",context,javaString,Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");
    }));
}

    private void LoadSpVideo(string receipt, bool succeeded)
    {
     Debug.Log("获得技能点");

            if (succeeded)
            {
                // Caps skill-point videos at 5 per day. At SPCount 5 the toast shows and no video
                // loads. The counter only rises in videoCompleted, so a video that never completes
                // does not use up an attempt.
                if (PlayerPrefs.GetInt("SPCount", 0) >= 5)
                {
                    toastText("今日免费次数已用完");
                }
                else{
                      AndroidJavaClass jclass = new AndroidJavaClass("org.roid.oms.media.VideoLoader");
                      // The "1" here matches the type == "1" branch of videoCompleted.
                      jclass.SetStatic("rewardId","1");
                      AndroidJavaClass ilBridge =new AndroidJavaClass("org.roid.sharp.ILBridge");
                      ilBridge.CallStatic("mediaLoadVideo");
                }
            }
    }
     private void LoadCoinsVideo(string receipt, bool succeeded)
    {
            if (succeeded)
            {
                if (PlayerPrefs.GetInt("CoinsCount", 0) >= 5)
                {
                    toastText("今日免费次数已用完");
                }else{
                    AndroidJavaClass jclass = new AndroidJavaClass("org.roid.oms.media.VideoLoader");
                     // The "2" here matches the type == "2" branch of videoCompleted.
                     jclass.SetStatic("rewardId","2");
                      AndroidJavaClass ilBridge =new AndroidJavaClass("org.roid.sharp.ILBridge");
                      ilBridge.CallStatic("mediaLoadVideo");
                }
            }
    }


    /// <summary>
    /// Type "1" adds SpToAdd upgrade points and type "2" adds 100 money. Any other value changes
    /// nothing, and no counter rises.
    /// </summary>
    public void videoCompleted(string type)
    {
        Debug.Log("视频完成"+type);
        if(type=="1"){
            PlayerPrefs.SetInt("SPCount", PlayerPrefs.GetInt("SPCount", 0) + 1);
            StatsProfile.UpgradePoints+=SpToAdd;
            Debug.Log("视频完成------" + UpgradeManager);
            // Goes through the static UpgradeManager.Instance, not the serialized UpgradeManager
            // field logged above.
            UpgradeManager.Instance.UpdateSP();
        }else if(type=="2"){
            PlayerPrefs.SetInt("CoinsCount", PlayerPrefs.GetInt("CoinsCount", 0) + 1);
            PlayerInteractionsManager.Instance.Player.ChangeMoney(100);

            toastText("获得100金币");
            // AmmoShop may be left unassigned. Money is still added, but no shop display is
            // refreshed.
            if (AmmoShop != null){
                        AmmoShop.UpdateMoney();
                     
            }
        }
    }
}
