/// <summary>
/// Values shared by the menus, the HUD and the results screen.
/// </summary>
public class GameConstants {

	// Counted by the results screen, once a game.
	public static int gamePlayCount;
	// The PlayerPrefs key that holds 1 once ad removal is bought.
	public const string remove_Ads_Preference_Tag = "RemoveAds";
	// The store's product id of ad removal.
	public const string string_Tag_For_InApp_Remove_Ads_Preference = "remove_ads";
}
