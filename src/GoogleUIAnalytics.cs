/*
 * Singleton wrapper over AndroidGoogleAnalytics: tracking starts in Awake, before any Start, and
 * screen views and events are then forwarded.
 */
using UnityEngine;
using System;
using UMP;
public class GoogleUIAnalytics : Singletone <GoogleUIAnalytics>{
		// Use this for initialization
	void Awake(){
		AndroidGoogleAnalytics.instance.StartTracking();
	}
	void Start () {
	    	
	}
	
	public void PurchaseTackingExample(){
		
		// Sends a transaction and one item with hard-coded ids, names and prices; the item shares
		// the transaction id "0_123456".
		AndroidGoogleAnalytics.instance.CreateTransaction("0_123456", "In-app Store", 2.1f, 0.17f, 0.0f , "USD");
		AndroidGoogleAnalytics.instance.CreateItem("0_123456", "Level Pack: Space", "L_789", "Game expansions", 1.99f, 1, "USD");
		
		
	}
	
	public void LogScreen(string ScreenName){
		AndroidGoogleAnalytics.instance.SendView(ScreenName);
	}
	
	public void LogEvent(string LogEvent){
		// Every event shares category "Category", action "Action" and value 100; only the label
		// differs.
		AndroidGoogleAnalytics.instance.SendEvent("Category", "Action", LogEvent, 100L, "screen", "main");
	}
}
