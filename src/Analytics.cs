/*
 * Static wrappers that forward game events to the GameAnalytics SDK. Screen views and custom
 * events become design events with colon-separated IDs. Level start, completion and failure become
 * progression events, and currency gains and spends become resource events. Nothing is kept
 * between calls, and each method makes exactly one SDK call.
 */
using GameAnalyticsSDK;
using UnityEngine;
public static class Analytics
{
	public static void LogScreen(string ScreenName)
	{
		GameAnalytics.NewDesignEvent("LogScreen:" + ScreenName);
	}

	public static void LogEvent(string EventType, string EventName, int Value)
	{

		// Type "Shop", name "Buy" and value 5 give the ID "Shop:Buy:5"; the value is carried only
		// inside that text.
		GameAnalytics.NewDesignEvent(EventType + ":" + EventName + ":" + Value);
	}


	//-----Logic for Progression Analytics 


	public static void GamePlayStart(int currentLevel)
	{
		// The level number goes in twice: as text for the third progression name and as the
		// numeric score argument.
		GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "GamePlay", "level", currentLevel.ToString(), currentLevel);
	}
	public static void GamePlayComplete(int currentLevel)
	{
		GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "GamePlay", "level", currentLevel.ToString(), currentLevel);
	}


	public static void GamePlayFail(int currentLevel)
	{
		GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "GamePlay", "level", currentLevel.ToString(), currentLevel);
	}

	public static void AddVirtualCurrency(string currencyType, float amountToAdd, string sourceType)
	{
		// Source flow records currency gained; the item ID is passed empty.
		GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, currencyType, amountToAdd, sourceType, string.Empty);
	}




	public static void RemoveVirtualCurrency(string currencyType, float amountToRemove, string itemCategory, string itemName)
	{
		GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, currencyType, amountToRemove, itemCategory, itemName);
	}
}
