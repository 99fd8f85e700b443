/*
 * Stand-in for the Android native plug-in (Google Play services, native dialogs, local
 * notifications, Google Analytics). The device and the sign-in service are not rebuilt: sign-in
 * succeeds at once, scores are held in memory, and every call prints what it was asked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Singletone<T> : MonoBehaviour where T : MonoBehaviour
{
	static T mInstance;

	// Finds the one object holding T, or makes it; it is kept across scenes.
	public static T instance {
		get {
			if (!mInstance)
			{
				mInstance = Engine.Alive.SelectMany(o => o.components.OfType<T>()).FirstOrDefault();
				if (!mInstance)
				{
					var holder = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(holder);
					mInstance = holder.AddComponent<T>();
				}
			}
			return mInstance;
		}
	}
}

public abstract class EventDispatcher<T> : Singletone<T> where T : MonoBehaviour
{
	readonly Dictionary<string, Action> listeners = new Dictionary<string, Action>();

	public void addEventListener(string eventName, Action handler)
	{
		listeners.TryGetValue(eventName, out Action all);
		listeners[eventName] = all + handler;
	}

	public void removeEventListener(string eventName, Action handler)
	{
		listeners.TryGetValue(eventName, out Action all);
		listeners[eventName] = all - handler;
	}

	protected void dispatch(string eventName)
	{
		if (listeners.TryGetValue(eventName, out Action all) && all != null) all();
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection : EventDispatcher<GooglePlayConnection>
{
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	public static bool CheckState() { return state == GPConnectionState.STATE_CONNECTED; }

	public void connect()
	{
		Engine.Print("GooglePlayConnection: connect, player signed in");
		state = GPConnectionState.STATE_CONNECTED;
		dispatch("player_connected");
	}
}

public class GPLeaderBoard
{
	internal readonly List<int> scores = new List<int>();
}

public class GooglePlayManager : EventDispatcher<GooglePlayManager>
{
	readonly Dictionary<string, GPLeaderBoard> leaderBoards = new Dictionary<string, GPLeaderBoard>();

	public GPLeaderBoard GetLeaderBoard(string leaderBoardId)
	{
		leaderBoards.TryGetValue(leaderBoardId, out GPLeaderBoard board);
		return board;
	}

	public void showLeaderBoard(string leaderBoardName) { Engine.Print("GooglePlayManager: show leaderboard " + leaderBoardName); }
	public void showLeaderBoardById(string leaderBoardId) { Engine.Print("GooglePlayManager: show leaderboard " + leaderBoardId); }
	public void showAchivmentsUI() { Engine.Print("GooglePlayManager: show achievements"); }

	public void submitScoreById(string leaderBoardId, int score)
	{
		Engine.Print("GooglePlayManager: submit score " + score + " to " + leaderBoardId);
		if (!leaderBoards.ContainsKey(leaderBoardId)) leaderBoards[leaderBoardId] = new GPLeaderBoard();
		leaderBoards[leaderBoardId].scores.Add(score);
		dispatch("score_request_received");
	}
}

public static class AndroidNative
{
	public static void CreateGooglePlusButton(string url) { Engine.Print("AndroidNative: Google Plus button for " + url); }
	public static void ShowGooglePlusButton() { Engine.Print("AndroidNative: show Google Plus button"); }
	public static void HidGooglePlusButton() { Engine.Print("AndroidNative: hide Google Plus button"); }
}

public static class AndroidDialog
{
	public static void Create(string title, string message) { Engine.Print("AndroidDialog: " + title + " / " + message); }
	public static void Create(string title, string message, string yes, string no) { Engine.Print("AndroidDialog: " + title + " / " + message + " [" + yes + "] [" + no + "]"); }
}

public static class AndroidRateUsPopUp
{
	public static void Create(string title, string message, string rate, string later, string moreGames, string url)
	{
		Engine.Print("AndroidRateUsPopUp: " + title + " / " + message + " [" + rate + "] [" + later + "] [" + moreGames + "] " + url);
	}
}

public static class AndroidNotificationManager
{
	public static void ScheduleLocalNotification(string title, string message, int seconds)
	{
		Engine.Print("AndroidNotificationManager: in " + seconds + " s: " + title + " / " + message);
	}
}

public class AndroidGoogleAnalytics
{
	public static readonly AndroidGoogleAnalytics instance = new AndroidGoogleAnalytics();

	public void StartTracking() { Engine.Print("Analytics: start tracking"); }
	public void SendView(string screen) { Engine.Print("Analytics: view " + screen); }

	public void SendEvent(string category, string action, string label, long value, string key, string keyValue)
	{
		Engine.Print("Analytics: event " + category + "/" + action + "/" + label + "/" + value);
	}

	public void CreateTransaction(string id, string affiliation, float revenue, float tax, float shipping, string currency)
	{
		Engine.Print("Analytics: transaction " + id + " " + affiliation + " " + revenue + " " + currency);
	}

	public void CreateItem(string id, string name, string sku, string category, float price, int quantity, string currency)
	{
		Engine.Print("Analytics: item " + id + " " + name + " " + sku + " " + price + " x" + quantity);
	}
}
