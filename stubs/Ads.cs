/*
 * Stand-in for the ad service: the ad state the screens set, and an AdManager that prints the state
 * it would show. No ad is fetched or shown.
 */
using UnityEngine;

public static class AdConstants
{
	public enum States { OnMainMenu, OnMoreGames, OnGameOver, OnPlaying }

	public static States currentState = States.OnMainMenu;
	public static string moreGamesFeatureLink = "https://play.google.com/store/apps/developer";
}

public class AdManager : MonoBehaviour
{
	public void ChangeState() { Engine.Print("AdManager: " + AdConstants.currentState); }
}
