/// <summary>The goals a level can set; Ace_InGameUiController shows each one's target and counts.</summary>
public enum Missions
{
	Destroy_6_Enemies,
	Destroy_6_Towers,
	Destroy_6_Turrets,
	Destroy_6_Tanker,
	Destroy_8_Turrets,
	Destroy_10_Tanker,
	Destroy_2_Boss,
	Destroy_2_Ships,
	Detect_2_Areas,
	Destroy_3_Tankers_And_Destroy_3_Turrets,
	Destroy_3_Tankers_And_Destroy_4_Ships,
	Destroy_5_Turrets_And_Destroy_5_Ships,
	Destroy_5_Ships_And_Destroy_3_Boss,
	Destroy_10_Tanker_And_Destroy_4_Boss,
	Destroy_10_Turrets_And_Destroy_5_Boss
}
