using UnityEngine;

/// <summary>
/// The level's mission and its tallies: enemy scripts raise the counts before AceEvents.OnEnemyDestroyed,
/// and the player's health is a 0..1 fraction.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController Static;
	public static float PlayerRemainingHealth;

	public Missions PresentMission;
	public int DestroyedEnemiesCount;
	public int DestroyedTankerCount;
	public int DestroyedTurretCount;
	public int DestroyedTowerCount;
	public int DestroyedShipCount;
	public int DestroyedBossCount;
	public int DetectAreaCount;

	void Awake()
	{
		Static = this;
	}
}
