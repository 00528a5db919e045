/*
 * Forwards pop-up requests to MNUseExample.myScript with Inspector-set captions and texts, and
 * starts the matching Google Play purchase when a Yes handler runs. A static myScript holds the
 * last started instance. Accepting the rate prompt saves RateGame as 1 and opens the store page.
 */
using UnityEngine;
public class NativePopUp : MonoBehaviour {
	public static NativePopUp myScript;
	public string Caption1, Content1; 
	
	public string Caption2, Content2;
	public string InAppUALevels; 
	public string InAppUABikes; 


    public string Text_RateCaption1;
    public string Text_Rate1;
    public string Text_Rate2;
    public string Text_Rate3;
    
    void Start()
	{
		myScript = this;
        Text_RateCaption1 = string.Empty + GameConfigs2015.Rate_text;
    }
	
	void Update()
	{
		
	}
	
	public void UnLockAllLevels()
	{
		MNUseExample.myScript.ShowUnLockLevelsPopUp(Caption1, Content1);
	}
	
	public void Yes_UnLockAllLevels()
	{
		GoogleIAB.purchaseProduct("com.ralvitro.farmingtractorsimulator2018.unlockalllevels");
	}
	
	
	public void UnLockAllChar()
	{
		
		MNUseExample.myScript.ShowUnLockCharPopUp(Caption2, Content2);
	}
	
	public void Yes_UnLockAllChar()
	{
		GoogleIAB.purchaseProduct("com.ralvitro.farmingtractorsimulator2018.unlockallvehicles");
	}
	
	
	public void Show_Rate1()
	{
        // Re-read on each call; string.Empty + null gives an empty string, so a null or empty
        // Rate_text falls back to the built-in text.
        Text_RateCaption1 = string.Empty + GameConfigs2015.Rate_text;
        if (Text_RateCaption1 == string.Empty)
        {
            Text_RateCaption1 = "Love Farm Tractor Simulator 18?\nPlease Rate Us!, It will help us a lot!";
        }
        MNUseExample.myScript.ShowRatePopUp1("Farm Tractor Simulator 18", Text_RateCaption1);
	}

	public void Yes_Show_Rate1()
	{
        PlayerPrefs.SetInt("RateGame", 1);
        Application.OpenURL("market://details?id=com.ralvitro.farmingtractorsimulator2018");
    }

    public void Show_Rate2()
	{
		
	}	
		
	public void Show_Rate3()
	{
		
	}	
}
