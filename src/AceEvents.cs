using System;

/// <summary>
/// The game's event hub. Fields rather than events, so any class may raise them; the sender carries the
/// payload (a boxed number or flag, or a sound's name).
/// </summary>
public static class AceEvents
{
	public static EventHandler AddCoins;
	public static EventHandler AddScore;
	public static EventHandler OnGameEnd;
	public static EventHandler OnEnemyDestroyed;
	public static EventHandler OnPlayerHealthPickup;
	public static EventHandler OnMissionComplete;
	public static EventHandler MissionInfoEnable;
	public static EventHandler MissionInfoDisable;
	public static EventHandler MisionInfoTimeSet;
	public static EventHandler isEnemyOnSight;
	public static EventHandler BulletsLoad;
	public static EventHandler MissileLoad;
	public static EventHandler OnBulletHitCount;
	public static EventHandler UpdateHeightUi;
	public static EventHandler AceTweenCall;
	public static EventHandler stoploopsounds;
	public static EventHandler playloopsounds;
	public static EventHandler playSingleshotsounds;
	public static EventHandler CheckIfVideoAvailable;
}
