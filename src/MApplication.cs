/*
 * The static constructor runs once, on first use of the class. It sets the starting level, stops
 * the screen from sleeping, zeroes the daily video counters when the saved date differs from
 * today, and reads an integer flag from a Java class into GGTest's fields. The instance getter
 * lazily creates a single object without locking. Level and menu state are static properties.
 */
using UnityEngine;
using MiamiGame.Character;
using MiamiGame.Character.Stats;
using MiamiGame.Shop;
using MiamiGame.Vehicle;
using MiamiGame;
using MiamiGame.Enemy;
using DataCenter;

public class MApplication
{
    private static MApplication _instance;

    private MApplication() { }


    static MApplication()
    {

        CurrentLevel = 1; // Start level.

        Screen.sleepTimeout = SleepTimeout.NeverSleep; // Never sleep.
       
        Debug.Log("MApplication initialization performed.");

        // 每天次数初始化

        if(GameTimeManager.getCurrentTime(CurrentTime.Date)!=PlayerPrefs.GetString("SAVE_KEY_DATE",string.Empty)){
                        // When the stored date differs from today, the new date is saved and both
                        // daily counters return to 0.
                        PlayerPrefs.SetString("SAVE_KEY_DATE",GameTimeManager.getCurrentTime(CurrentTime.Date));
                        PlayerPrefs.SetInt("SPCount",0);
                        PlayerPrefs.SetInt("CoinsCount",0);
        }

        
        int getFlag=new AndroidJavaClass("org.roid.oms.media.OMSMediaManager").GetStatic<int>("mediaFlag");

        Debug.Log("getFlag."+getFlag);

        
        // wudian is always the flag plus one, so a flag of 0 gives 1.
        GGTest.wudian=getFlag+1;

        // isTest is true only when the Java flag is exactly 0.
        if(getFlag==0){
            GGTest.isTest=true;
        }else{
            GGTest.isTest=false;
        }
    }

    public static MApplication instance
    {
        get
        {
            if (_instance == null)
                _instance = new MApplication();

            return _instance;
        }
    }

    public static int CurrentLevel { get; set; }

    public static Constants.MenuState MenuState { get; set; }


}
