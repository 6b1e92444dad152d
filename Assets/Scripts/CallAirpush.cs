/*
 * Shows a column of test buttons through Unity's immediate-mode GUI, each click calling a static
 * AirScript method that shows or caches an ad, and defines string callbacks that only log what
 * they receive. Start and Update do nothing.
 */
using UnityEngine;
using System;

public class CallAirpush : MonoBehaviour {

	IntPtr JavaClass;
	int BtnMyAppWall;
	int BtnMyIcon;
	int BtnBannerAd;

	IntPtr obj_Activity;

	public CallAirpush() {

	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Each of these handlers logs its argument behind the same prefix, so the log shows the
	/// payload but not which handler ran.
	/// </summary>
	void noAdAvailableListener(String arg)
	{
	    Debug.Log("Publisher Call back called:"+arg);
	}
	void onAdCached(String arg)
	{
		Debug.Log("Publisher Call back called:"+arg);
	}
	void onAdError(String arg)
	{
	    Debug.Log("Publisher Call back called:"+arg);
	}
	
	void onSDKIntegrationError(String arg)
	{
	    Debug.Log("Publisher Call back called:"+arg);
	}
	
    void onSmartWallAdClosed(String arg)
	{
	    Debug.Log("Publisher Call back called:"+arg);
	}
	
	void onSmartWallAdShowing(String arg)
	{
	   Debug.Log("Publisher Call back called:"+arg);
	}
    
    void onAdClickListener(String arg)
	{
	   Debug.Log("Publisher Call back called:"+arg);
	}

   	void onAdExpandedListner(String arg)
	{
	   Debug.Log("Publisher Call back called:"+arg);
	}
   
    void onAdLoadedListener(String arg)
	{
	   Debug.Log("Publisher Call back called:"+arg);
	}
 
	void onAdLoadingListener(String arg)
	{
	   Debug.Log("Publisher Call back called:"+arg);
	}
	
	void onCloseListener(String arg)
	{
	   Debug.Log("Publisher Call back called:"+arg);
	}
	
	void onErrorListener(String arg)
	{
	   Debug.Log("Publisher Call back called:"+arg);
	}



	
    /// <summary>
    /// GUI.Button returns true only on the event that completes a click, so each AirScript call
    /// runs once per click even though OnGUI runs several times a frame; buttons are 300 by 120,
    /// stacked every 150 pixels from y 200 to 950.
    /// </summary>
    void  OnGUI ()
	{
     
		//button for banner ads

		
		if(GUI.Button(new Rect(100, 200, 300, 120), "Top Banner Ads")){
		AirScript.startAirBannerAdTop(true); 
		}





		//button for Wall View

		if(GUI.Button(new Rect(100, 350,300, 120), "Smartwall Ads")){
		AirScript.startAirSmartWallAd (); 
		}
		
		
		
	    //button for Push Ads
		
		if(GUI.Button(new Rect(100, 500, 300, 120), "Push Ads")){

		AirScript.startAirPushAd (); 
		
		}
			
			
		//button for 360 Ads
					
	   if(GUI.Button(new Rect(100, 650, 300, 120), "360 Ads")){
		AirScript.startAir360Ad (); 

		}	

        if(GUI.Button(new Rect(100, 800, 300, 120), "Cache Smartwall Ad")){
		AirScript.cacheAirSmartWallAd (); 
		}	


        if(GUI.Button(new Rect(100, 950, 300, 120), "show cached Smartwall Ad")){
		AirScript.showCachedAirSmartWallAd (); 
		}	
					
	}

}
