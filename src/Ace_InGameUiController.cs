/*
 * Drives the in-game HUD by turning AceEvents and AceButton events into UI changes: score and coin
 * counters, mission progress text, health bars, weapon reload fills, the crosshair, and the
 * end-of-game menus. OnEnable subscribes every handler and finds the GameController, and OnDisable
 * removes each of those subscriptions. Start then reads the mission from that controller, so it
 * depends on OnEnable having run first. Kill counts are read from GameController.Static when an
 * enemy event arrives, while score and coins are summed here and eased toward on screen in
 * LateUpdate. Game end and mission completion write the totals to PlayerPrefs and show a menu
 * after delays.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Ace_InGameUiController : MonoBehaviour
{

	/// <summary>
	/// Raw score total. Each AddScore event adds its payload times 100, and SaveScoreAndCoins
	/// stores this value under "InGameScore".
	/// </summary>
	public int IngameScoreCount;

	public GameObject HudMenu;
	public GameObject watchvedio ,ResumeMenu, LevelFinishMenu, GameEndMenu, AceelMenu, HealthPickUpMenu;
	public GameObject LoadingMenu;
	public GameObject PreMissionComplete;
	public Text ScoreText, DestroyEnemytext, TotalEnemiestext, CoinsText;
	public Text OutOfMissionAreaDisplaytext;
	public GameObject OutOfMissionAreaDisplay;

	/// <summary>
	/// Input to CurveIncrement for the score and coin counters. LateUpdate resets each to 0 every
	/// frame, so from the second frame on the curve is read at about deltaTime*10, for example
	/// 0.167 at 60 fps.
	/// </summary>
	float scoreIncrment = 1f;
	float coinsIncrment = 1f;
	float destroyenemycountIncrment = 1f;
	float totalenemycountIncrment = 1f;
	
	/// <summary>
	/// Assigned in Start rather than OnEnable, so it is null until this component's first Start has
	/// run.
	/// </summary>
	public static Ace_InGameUiController Static;

	/// <summary>
	/// Turns the per-frame increment into the Lerp fraction that moves the shown score and coins
	/// toward their real values.
	/// </summary>
	public AnimationCurve CurveIncrement;
	/// <summary>
	/// Coin total for this session. Each AddCoins event adds its payload times 100, and it is saved
	/// under "CollectedCoins".
	/// </summary>
	private int Coins;
	private int Score;
	private float MissionOutOfrangeTime;

	private float Health;

	private int destroyEnemyCount;
	private int TotalEnemyCount;



	public Image TargetImage;
	public Text MissionInfo;
	public GameController Controller;
	public GameObject GamePlayControls;
	public UnityEngine.UI.Image HealthMainFill;
	public UnityEngine.UI.Image HealthSecondaryFill;
	public static int BulletHitCount;
	public Text HitCounttext;
	public GameObject HitTextParent;
	/// <summary>
	/// Reset to false on every enable and read 2 seconds after game end to choose between the
	/// reward-video panel and GameEndMenu.
	/// </summary>
	public static bool canShowRewardAd;
	public Slider heightUi;
	/// <summary>
	/// Image effect on the first Camera that FindObjectOfType returns. It is turned on behind pause
	/// and end menus and turned off on resume.
	/// </summary>
	UnityStandardAssets.ImageEffects.BlurOptimized blurScript;
	/// <summary>
	/// Second counter and target, used only by two-part missions, which show their progress in the
	/// *_1 texts.
	/// </summary>
	private int destroyEnemyCount_1;
	private int TotalEnemyCount_1;
	public Text DestroyEnemytext_1, TotalEnemiestext_1, MissionInfo_1;
	/// <summary>
	/// Holds the second objective's texts. AddTotalEnemies shows it only for two-part missions.
	/// </summary>
	public GameObject DuelTaskTextInfo;

	void OnEnable()
	{
		// Cleared on enable so a value from an earlier session cannot choose the end-game panel.
		canShowRewardAd = false;
	

		AceEvents.AddCoins += AddCoins;
		AceEvents.AddScore += AddScore;
		AceEvents.OnGameEnd += GameEnd;
		AceEvents.OnEnemyDestroyed += AddEnemyCount;
		AceEvents.OnPlayerHealthPickup += OnPlayerHealthPickup;
		AceEvents.OnMissionComplete += MissionComplete;
		// Restores normal game speed when the HUD comes up, so a timeScale left at another value
		// does not carry into this scene.
		Time.timeScale = 1f;
		AceEvents.MissionInfoEnable += OutOfMissionAreaDisplayActive;
		AceEvents.MissionInfoDisable += OutOfMissionAreaDisplayDeActive;
		AceEvents.MisionInfoTimeSet += AddMissionOutOfRange;
		AceEvents.isEnemyOnSight += ChangeCrossHairColor;
		AceEvents.BulletsLoad += OnBulletloadTime;
		AceEvents.MissileLoad += OnMissileloadTime;
		AceEvents.OnBulletHitCount += OnBulletHitCount;
		AceButton.buttonDown += OnButtonDown;
		// Found here because Start and AddTotalEnemies switch on Controller.PresentMission.
		Controller = FindObjectOfType<GameController>();
		AceEvents.UpdateHeightUi += UpdateHeightUi;
		// Requires a Camera in the scene; if FindObjectOfType returns null, the GetComponent call
		// throws.
		blurScript = FindObjectOfType<Camera>().GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
		// LateUpdate returns early while the HUD is inactive, so the health bars, counters and
		// reload fills stay frozen until something shows it.
		HudMenu.SetActive(false);
	} // OnEnable

	void Start()
	{
		AceelMenu.SetActive(true);
		Static = this;
		ResumeMenu.SetActive(false);
		// Called before the mission text switch below; it sets targets, labels and whether the
		// dual-task panel is shown.
		AddTotalEnemies();
		// Full health is 1.0, the same scale LateUpdate uses for the health bar fills.
		GameController.PlayerRemainingHealth = 1.0F;
		// A mission with no case here leaves MissionTargetStatus with whatever text it already
		// had.
		switch (Controller.PresentMission) {
		case Missions.Destroy_6_Enemies:
			MissionTargetStatus.text = "kill 6 Enemies";
			break;
		case Missions.Destroy_6_Towers:
			MissionTargetStatus.text = "Destroy 6 Towers";
			break;
		case Missions.Destroy_10_Tanker:
			MissionTargetStatus.text = "Destroy 10 Tankers";
			break;
		case Missions.Destroy_10_Tanker_And_Destroy_4_Boss:
			MissionTargetStatus.text = "Destroy 10 Tankers And_Destroy 4 Boss";
			break;
		case Missions.Destroy_10_Turrets_And_Destroy_5_Boss:
			MissionTargetStatus.text = "Destroy 10 Turrets And Destroy 5 Boss";
			break;
		case Missions.Destroy_2_Boss:
			MissionTargetStatus.text = "Destroy 2 Boss";
			break;
		case Missions.Destroy_2_Ships:
			MissionTargetStatus.text = "Destroy 2 Ships";
			break;
		case Missions.Destroy_3_Tankers_And_Destroy_3_Turrets:
			MissionTargetStatus.text = "Destroy 3 Tankers And Destroy 3 Turrets";
			break;
		case Missions.Destroy_5_Ships_And_Destroy_3_Boss:
			MissionTargetStatus.text = "Destroy 5 Ships And Destroy 3 Boss";
			break;
		case Missions.Destroy_5_Turrets_And_Destroy_5_Ships:
			MissionTargetStatus.text = "Destroy 5 Turrets And Destroy 5 Ships";
			break;
		case Missions.Destroy_6_Tanker:
			MissionTargetStatus.text = "Destroy 6 Tankes";
			break;
		case Missions.Destroy_6_Turrets:
			MissionTargetStatus.text = "Destroy 6 Turrets";
			break;
		case Missions.Destroy_8_Turrets:
			MissionTargetStatus.text = "Destroy 8 Turrets";
			break;
		case Missions.Detect_2_Areas:
			MissionTargetStatus.text = "Detect 2 Areas";
			break;
		case Missions.Destroy_3_Tankers_And_Destroy_4_Ships:
			MissionTargetStatus.text = "Destroy 3 Tankers And Destroy 4 Ships";
			break;
		}
	}



	void OnDisable()
	{
		AceEvents.AddScore -= AddScore;
		AceEvents.AddCoins -= AddCoins;
		AceEvents.OnGameEnd -= GameEnd;
		AceEvents.OnEnemyDestroyed -= AddEnemyCount;
		AceEvents.BulletsLoad -= OnBulletloadTime;
		AceEvents.MissileLoad -= OnMissileloadTime;
		AceEvents.OnBulletHitCount -= OnBulletHitCount;
		AceEvents.UpdateHeightUi -= UpdateHeightUi;
		AceEvents.OnPlayerHealthPickup -= OnPlayerHealthPickup;
		AceEvents.OnMissionComplete -= MissionComplete;
		AceEvents.MissionInfoEnable -= OutOfMissionAreaDisplayActive;
		AceEvents.MissionInfoDisable -= OutOfMissionAreaDisplayDeActive;
		AceEvents.MisionInfoTimeSet -= AddMissionOutOfRange;
		AceEvents.isEnemyOnSight -= ChangeCrossHairColor;
		AceButton.buttonDown -= OnButtonDown;

	} // OnDisable

	/// <summary>
	/// Shows the pickup panel for 4 seconds. Each pickup starts its own timer, so pickups at t=0
	/// and t=3 hide the panel at t=4, one second after the second pickup.
	/// </summary>
	public void OnPlayerHealthPickup(object obj, System.EventArgs args) {
		HealthPickUpMenu.SetActive (true);
		StartCoroutine (AceHelper.waitThenCallback (4, () => {
			HealthPickUpMenu.SetActive(false);
		}));
	}

	public void UpdateHeightUi(object obj, System.EventArgs args) {
		// The payload must be a boxed float, or the cast throws InvalidCastException.
		float height = (float)obj;
		// Remap takes the height range 2 to -2 and the slider range 0.089 to 0.938, and the clamp
		// keeps the slider value inside 0.089–0.938 whatever height arrives.
		heightUi.value = Mathf.Clamp (height.Remap (2, -2, 0.089f, 0.938f), 0.089f, 0.938f);
	}

	public void AddScore(object obj, System.EventArgs args)
	{
		// The payload must be a boxed int. A payload of 3 adds 300, and LateUpdate then animates
		// the shown score toward the new total.
		IngameScoreCount += ((int)obj * 100);
		// The punch tween is raised only when something is subscribed, which avoids a null
		// delegate call.
		if (AceEvents.AceTweenCall != null)
			AceEvents.AceTweenCall("ScorePunch", null);
	} // AddScore

	private void AddCoins(object obj, System.EventArgs args)
	{
		Coins += ((int)obj * 100);
		if (AceEvents.AceTweenCall != null)
			AceEvents.AceTweenCall("CoinPunch", null);
	} // AddCoins

	private void AddMissionOutOfRange(object obj, System.EventArgs args)
	{
		// The payload is a boxed float. Mathf.RoundToInt rounds halves to even, so 4.6 shows as 5
		// and 2.5 shows as 2.
		MissionOutOfrangeTime = (float)obj;
		if (OutOfMissionAreaDisplaytext != null) {
			OutOfMissionAreaDisplaytext.text = "Time       " + Mathf.RoundToInt (MissionOutOfrangeTime);
		}
	} // AddMissionOutOfRange

	/// <summary>
	/// Ignores its payload and recomputes the progress counts from GameController.Static, which
	/// must already be set. Two-part missions update both the first and the *_1 counter and text. A
	/// mission with no case leaves the display unchanged.
	/// </summary>
	private void AddEnemyCount(object Obj, EventArgs args)
	{

		switch (Controller.PresentMission) {
		case Missions.Destroy_6_Enemies:
			// Writes the sum back into the controller. Bosses and detected areas are not counted,
			// so 2 tankers, 1 turret and 3 ships give 6.
			GameController.Static.DestroyedEnemiesCount = GameController.Static.DestroyedTankerCount + GameController.Static.DestroyedTurretCount 
				+ GameController.Static.DestroyedTowerCount + GameController.Static.DestroyedShipCount;
			destroyEnemyCount = GameController.Static.DestroyedEnemiesCount;
			DestroyEnemytext.text = "" + destroyEnemyCount;
			break;
		case Missions.Destroy_6_Towers:
			destroyEnemyCount = GameController.Static.DestroyedTowerCount;
			DestroyEnemytext.text = "" + destroyEnemyCount;
			break;
		case Missions.Destroy_6_Turrets:
			destroyEnemyCount = GameController.Static.DestroyedTurretCount;
			DestroyEnemytext.text = "" + destroyEnemyCount;
			break;
		case Missions.Destroy_2_Boss:
			destroyEnemyCount = GameController.Static.DestroyedBossCount;
			DestroyEnemytext.text = "" + destroyEnemyCount;
			break;
		case Missions.Destroy_2_Ships:
			destroyEnemyCount = GameController.Static.DestroyedShipCount;
			DestroyEnemytext.text = "" + destroyEnemyCount;
			break;
		case Missions.Detect_2_Areas:
			destroyEnemyCount = GameController.Static.DetectAreaCount;
			DestroyEnemytext.text = "" + destroyEnemyCount;
			break;
		case Missions.Destroy_6_Tanker:
			destroyEnemyCount = GameController.Static.DestroyedTankerCount;
			DestroyEnemytext.text = "" + destroyEnemyCount;
			break;
		case Missions.Destroy_8_Turrets:
			destroyEnemyCount = GameController.Static.DestroyedTurretCount;
			DestroyEnemytext.text = "" + destroyEnemyCount;
			break;
		case Missions.Destroy_10_Tanker:
			destroyEnemyCount = GameController.Static.DestroyedTankerCount;
			DestroyEnemytext.text = "" + destroyEnemyCount;
			break;
		case Missions.Destroy_3_Tankers_And_Destroy_3_Turrets:
			destroyEnemyCount = GameController.Static.DestroyedTankerCount;
			destroyEnemyCount_1 = GameController.Static.DestroyedTurretCount;
			DestroyEnemytext.text = "" + GameController.Static.DestroyedTankerCount;
			DestroyEnemytext_1.text = "" + GameController.Static.DestroyedTurretCount;
			break;
		case Missions.Destroy_3_Tankers_And_Destroy_4_Ships:
			destroyEnemyCount = GameController.Static.DestroyedTankerCount;
			destroyEnemyCount_1 = GameController.Static.DestroyedShipCount;
			DestroyEnemytext.text = "" + GameController.Static.DestroyedTankerCount;
			DestroyEnemytext_1.text = "" + GameController.Static.DestroyedShipCount;
			break;
		case Missions.Destroy_5_Turrets_And_Destroy_5_Ships:
			destroyEnemyCount = GameController.Static.DestroyedTurretCount;
			destroyEnemyCount_1 = GameController.Static.DestroyedShipCount;
			DestroyEnemytext.text = "" + GameController.Static.DestroyedTurretCount;
			DestroyEnemytext_1.text = "" + GameController.Static.DestroyedShipCount;
			break;
		case Missions.Destroy_5_Ships_And_Destroy_3_Boss:
			destroyEnemyCount = GameController.Static.DestroyedShipCount;
			destroyEnemyCount_1 = GameController.Static.DestroyedBossCount;
			DestroyEnemytext.text = "" + GameController.Static.DestroyedShipCount;
			DestroyEnemytext_1.text = "" + GameController.Static.DestroyedBossCount;
			break;
		case Missions.Destroy_10_Tanker_And_Destroy_4_Boss:
			destroyEnemyCount = GameController.Static.DestroyedTankerCount;
			destroyEnemyCount_1 = GameController.Static.DestroyedBossCount;
			DestroyEnemytext.text = "" + GameController.Static.DestroyedTankerCount;
			DestroyEnemytext_1.text = "" + GameController.Static.DestroyedBossCount;
			break;
		case Missions.Destroy_10_Turrets_And_Destroy_5_Boss:
			destroyEnemyCount = GameController.Static.DestroyedTurretCount;
			destroyEnemyCount_1 = GameController.Static.DestroyedBossCount;
			DestroyEnemytext.text = "" + GameController.Static.DestroyedTurretCount;
			DestroyEnemytext_1.text = "" + GameController.Static.DestroyedBossCount;
			break;
		}
	} // AddEnemyCount
	/// <summary>
	/// Sets each mission's target counts and labels, writing each target as " / " plus the number,
	/// for example " / 6". Single-goal missions hide DuelTaskTextInfo and two-part missions show
	/// it.
	/// </summary>
	void AddTotalEnemies()
	{
		switch (Controller.PresentMission) {
		case Missions.Destroy_6_Enemies:
			MissionInfo.text = "Destroy Enemies";
			TotalEnemyCount = 6;        
			TotalEnemiestext.text = " / " + TotalEnemyCount;
			DuelTaskTextInfo.SetActive (false);
			break;
		case Missions.Destroy_6_Towers:
			MissionInfo.text = "Destroy Towers";
			TotalEnemyCount = 6;        
			TotalEnemiestext.text = " / " + TotalEnemyCount;
			DuelTaskTextInfo.SetActive (false);
			break;
		case Missions.Destroy_6_Turrets:			
			MissionInfo.text = "Destroy Turrets";
			TotalEnemyCount = 6;        
			TotalEnemiestext.text = " / " + TotalEnemyCount;
			DuelTaskTextInfo.SetActive (false);
			break;
		case Missions.Destroy_2_Boss:
			TotalEnemyCount = 2;	
			MissionInfo.text = "Destroy Boss";
			TotalEnemiestext.text = " / " + TotalEnemyCount;
			DuelTaskTextInfo.SetActive (false);
			break;
		case Missions.Destroy_2_Ships:
			TotalEnemyCount = 2;
			MissionInfo.text = "Destroy Ships";
			TotalEnemiestext.text = " / " + TotalEnemyCount;
			DuelTaskTextInfo.SetActive (false);
			break;
		case Missions.Detect_2_Areas:
			MissionInfo.text = "Detect Areas";
			TotalEnemyCount = 2;
			TotalEnemiestext.text = " / " + TotalEnemyCount;
			DuelTaskTextInfo.SetActive (false);
			break;
		case Missions.Destroy_6_Tanker:
			TotalEnemyCount = 6;
			MissionInfo.text = "Destroy Tanker";
			TotalEnemiestext.text = " / " + TotalEnemyCount;
			DuelTaskTextInfo.SetActive (false);
			break;
		case Missions.Destroy_8_Turrets:
			MissionInfo.text = "Destroy Turrets";
			TotalEnemyCount = 8;
			TotalEnemiestext.text = " / " + TotalEnemyCount;
			DuelTaskTextInfo.SetActive (false);
			break;
		case Missions.Destroy_10_Tanker:
			TotalEnemyCount = 10;
			MissionInfo.text = "Destroy Tanker";
			TotalEnemiestext.text = " / " + TotalEnemyCount;
			DuelTaskTextInfo.SetActive (false);
			break;
		case Missions.Destroy_3_Tankers_And_Destroy_3_Turrets:
			TotalEnemyCount = 3;
			TotalEnemyCount_1 = 3;
			MissionInfo.text = "Destroy Tanker";
			MissionInfo_1.text = "Destroy Turrets";
			TotalEnemiestext .text = " / " + TotalEnemyCount;
			TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
			DuelTaskTextInfo.SetActive (true);
			break;
		case Missions.Destroy_3_Tankers_And_Destroy_4_Ships:
			TotalEnemyCount = 3;
			TotalEnemyCount_1 = 4;
			MissionInfo.text = "Destroy Tanker";
			MissionInfo_1.text = "Destroy Ships";
			TotalEnemiestext .text = " / " + TotalEnemyCount;
			TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
			DuelTaskTextInfo.SetActive (true);
			break;
		case Missions.Destroy_5_Turrets_And_Destroy_5_Ships:
			TotalEnemyCount = 5;
			TotalEnemyCount_1 = 5;
			MissionInfo.text = "Destroy Turrets";
			MissionInfo_1.text = "Destroy Ships";
			TotalEnemiestext .text = " / " + TotalEnemyCount;
			TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
			DuelTaskTextInfo.SetActive (true);
			break;
		case Missions.Destroy_5_Ships_And_Destroy_3_Boss:
			TotalEnemyCount = 5;
			TotalEnemyCount_1 = 3;
			MissionInfo.text = "Destroy Ships";
			MissionInfo_1.text = "Destroy Boss";
			TotalEnemiestext .text = " / " + TotalEnemyCount;
			TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
			DuelTaskTextInfo.SetActive (true);
			break;
		case Missions.Destroy_10_Tanker_And_Destroy_4_Boss:
			TotalEnemyCount = 10;
			TotalEnemyCount_1 = 4;
			MissionInfo.text = "Destroy Tanks";
			MissionInfo_1.text = "Destroy_Boss";
			TotalEnemiestext .text = " / " + TotalEnemyCount;
			TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
			DuelTaskTextInfo.SetActive (true);
			break;
		case Missions.Destroy_10_Turrets_And_Destroy_5_Boss:
			TotalEnemyCount = 10;
			TotalEnemyCount_1 = 5;
			MissionInfo.text = "Destroy Turrets";
			MissionInfo_1.text = "Destroy Boss";
			TotalEnemiestext .text = " / " + TotalEnemyCount;
			TotalEnemiestext_1.text = " / " + TotalEnemyCount_1;
			DuelTaskTextInfo.SetActive (true);
			break;
		}
	} // AddTotalEnemies


	/// <summary>
	/// Amount added to the fill once per LateUpdate frame, with no Time.deltaTime factor. A value
	/// of 0.01 refills an empty bar in 100 frames, however long those frames take.
	/// </summary>
	public float BulletReloadSpeed;
	public float MissileReloadSpeed;

	public Image bulletfirefillimage;
	public Image Missilefirefillimage;

	/// <summary>
	/// Shared flags that LateUpdate sets from the reload fills. bulletsLoaded becomes true at a
	/// full bar; isMissileLoaded becomes true when the missile fill reaches 0 and drives its refill
	/// until it is full.
	/// </summary>
	public static bool bulletsLoaded;
	public static bool isMissileLoaded;



	/// <summary>
	/// Shown values that move toward IngameScoreCount and Coins over several frames, rather than
	/// jumping to them.
	/// </summary>
	float tempScore, tempcoincount, tempdestroyEnemyCount, tempTotalEneies;
	void LateUpdate()
	{
		// Checked before the HUD test, so the first click or tap after MissionComplete advances to
		// the level-finish menu even with the HUD hidden.
		if (TouchToComplete && Input.GetKeyDown(KeyCode.Mouse0)) {
			AfterPreMissionCompleted();
		}
		if (!HudMenu.activeSelf)
			return;
		// The main bar moves 80% of the gap each frame and the secondary bar 3%, so the secondary
		// trails behind. A drop from 1 to 0.5 leaves them at 0.6 and 0.985 after one frame.
		if (HealthSecondaryFill.fillAmount != GameController.PlayerRemainingHealth) {
			HealthMainFill.fillAmount = Mathf.Lerp (HealthMainFill.fillAmount, GameController.PlayerRemainingHealth, 0.8f);
			HealthSecondaryFill.fillAmount = Mathf.Lerp (HealthSecondaryFill.fillAmount, GameController.PlayerRemainingHealth, 0.03f);
		}
		// Counts only upward. A lower IngameScoreCount would leave the shown number where it is.
		if (tempScore < IngameScoreCount) {
			scoreIncrment += Time.deltaTime * 10;
			tempScore = Mathf.Lerp (tempScore, IngameScoreCount, CurveIncrement.Evaluate (scoreIncrment));
			if (ScoreText != null) {
				ScoreText.text = "" + Mathf.RoundToInt (tempScore);
			}
		}
		// Reset every frame whether or not the counter moved, so the curve never receives a
		// growing input.
		scoreIncrment = 0;
		if (tempcoincount < Coins) {
			coinsIncrment += Time.deltaTime * 10;
			tempcoincount = Mathf.Lerp (tempcoincount, Coins, CurveIncrement.Evaluate (coinsIncrment));
			if (CoinsText != null) {
				CoinsText.text = "" + Mathf.RoundToInt (tempcoincount);
			}
		}
		coinsIncrment = 0;


		// Eases the crosshair 10% per frame toward targetImageScale, which is 0.6 or 0.8 once a
		// sight event arrives.
		TargetImage.rectTransform.localScale = Vector3.Lerp(TargetImage.rectTransform.localScale, Vector3.one*  targetImageScale, 0.1f);
        // Hysteresis: the bullet bar refills only after firing has drained it to exactly 0, and
        // Image.fillAmount clamps to 0–1, so refilling stops at exactly 1. A shot that takes a
        // full bar to 0.7 leaves bulletsLoaded true, so the bar stays at 0.7 and is not refilled.
        if(bulletfirefillimage.fillAmount==0)
        {
            bulletsLoaded = false;
        }
        else if(bulletfirefillimage.fillAmount == 1)
        {
            bulletsLoaded = true;
        }
        if(!bulletsLoaded)
        {
            bulletfirefillimage.fillAmount += BulletReloadSpeed;
        }
        // The same drain-then-refill cycle as the bullets. Here the flag is true while refilling
        // and false once the bar is full.
        if (Missilefirefillimage.fillAmount == 0)
        {
            isMissileLoaded = true;
        }
        else if(Missilefirefillimage.fillAmount == 1)
        {
            isMissileLoaded = false;
        }
        if(isMissileLoaded)
        {
            Missilefirefillimage.fillAmount += MissileReloadSpeed;
        }
	}

	private void OutOfMissionAreaDisplayActive(object Obj, EventArgs args)
	{
		OutOfMissionAreaDisplay.SetActive(true);
	}

	private void OutOfMissionAreaDisplayDeActive(object Obj, EventArgs args)
	{
		OutOfMissionAreaDisplay.SetActive( false);
	}

	/// <summary>
	/// Crosshair sizes without and with an enemy in sight.
	/// </summary>
	private float targetImageScaleMin = 0.6f, targetImageScaleMax = 0.8f;

	private void ChangeCrossHairColor(object Obj, EventArgs args)
	{
		// The payload must be a boxed bool.
		bool isEnemyOnSight = (bool)Obj;
		if (isEnemyOnSight) {
			// Subtracting 0.5 alpha gives half-transparent red (1,0,0,0.5). The else branch gives
			// half-transparent black.
			TargetImage.color = Color.red-new Color (0,0,0,0.5f);
			targetImageScale = targetImageScaleMax;	
		} else {
			TargetImage.color = Color.black-new Color (0,0,0,0.5f);
			targetImageScale = targetImageScaleMin;
		}
	}

	/// <summary>
	/// Starts at 0, so the crosshair shrinks toward nothing until the first isEnemyOnSight event
	/// sets 0.6 or 0.8.
	/// </summary>
	private float targetImageScale;

	public void GameEnd(object obj, System.EventArgs args)
	{
		// Invoke finds the method by its name string, so renaming lateGameEnd stops this delayed
		// call without a compile error.
		Invoke ("lateGameEnd", 1f);
	}

	void lateGameEnd()
	{
		// stoploopsounds is invoked with no null check, so it needs at least one subscriber or
		// this throws NullReferenceException.
		AceEvents.stoploopsounds.Invoke("BG_MUSIC", null);
		AceEvents.stoploopsounds.Invoke("GunLoop", null);
		SaveScoreAndCoins ();
		HudMenu.SetActive (false);
		// Raises the video check first, and canShowRewardAd is read 2 seconds later rather than
		// right away.
		if (AceEvents.CheckIfVideoAvailable != null) {
			AceEvents.CheckIfVideoAvailable (null, null);
		}
		StartCoroutine (AceHelper.waitThenCallback (2f, () => {
			if(canShowRewardAd)
			{
				watchvedio.SetActive (true);
			}else{
				GameEndMenu.SetActive (true);
			}
		}));
		// The blur is turned on at once, before either end panel appears 2 seconds later.
		blurScript.enabled = true;
	}

    public void MissionComplete(object obj, EventArgs args)
    {
		AceEvents.stoploopsounds.Invoke ("GunLoop", null);
        // Makes the next click or tap in LateUpdate call AfterPreMissionCompleted.
        TouchToComplete = true;
        PreMissionComplete.SetActive(true);
        // Disables every HealthController component found in the scene.
        HealthController[] healthComponents = FindObjectsOfType<HealthController>();
        foreach (var item in healthComponents)
        {
            item.enabled = false;
        }
    }
    bool TouchToComplete;
    void AfterPreMissionCompleted()
    {
        // Cleared first so later clicks do not run this again.
        TouchToComplete = false;
        PreMissionComplete.SetActive(false);
        // Hides GameEndMenu as well, so it cannot stay on screen beside the level-finish menu.
        GameEndMenu.SetActive(false);
        blurScript.enabled = true;
        SaveScoreAndCoins();
        HudMenu.SetActive(false);
        LevelFinishMenu.SetActive(true);
		AceEvents.stoploopsounds.Invoke ("GunLoop", null);
		AceEvents.stoploopsounds.Invoke ("BG_MUSIC",null);
    }

    void SaveScoreAndCoins()
	{
		// Overwrites both keys with this session's totals rather than adding to earlier values.
		PlayerPrefs.SetInt ("CollectedCoins", Coins);
		PlayerPrefs.SetInt ("InGameScore",IngameScoreCount);
	}

	[HideInInspector]
	public int NumberOfMissiles = 100;
	private float BulletFillTime;
	private float MissileFillTime;
	public Text MissileCountText;
	public Text MissionTargetStatus;


	void OnBulletloadTime(object obj,EventArgs args)
	{
		// The payload must be a boxed float. Starting full, a value of 0.25 empties the bar in
		// four shots, and only then does LateUpdate refill it.
		BulletFillTime = (float)obj;
		bulletfirefillimage.fillAmount -= BulletFillTime;
	}

	void OnMissileloadTime(object obj,EventArgs args)
	{
		MissileFillTime = (float)obj;
		// Draining the missile bar to 0 starts its refill in LateUpdate.
		Missilefirefillimage.fillAmount -= MissileFillTime;
		MissileCountText.text = "" + NumberOfMissiles;
	}
	private void OnMisssileCount()
	{
		MissileCountText.text = "" + NumberOfMissiles;
	}

	void OnBulletHitCount(object obj, EventArgs args)
	{
	}


	void OnButtonDown(object obj, EventArgs args){
		// Checks are substring matches in this order, so the first match wins. "pause" and "home"
		// are case-sensitive, and retry accepts both capitalisations.
		string ButtonPressed = obj.ToString ();
		if(ButtonPressed.Contains("pause"))
		{
			blurScript.enabled = true;
			AceEvents.stoploopsounds.Invoke ("BG_MUSIC",null);
		}else if(ButtonPressed.Contains("Resume"))
		{
			blurScript.enabled = false;
			AceEvents.playloopsounds.Invoke ("BG_MUSIC",null);
		}else if(ButtonPressed.Contains("retry")||ButtonPressed.Contains("Retry"))
		{ 
			// Stores the current scene's name as the scene to load, then shows LoadingMenu after
			// hiding the other menus.
			PlayerPrefs.SetString ("LoadLevel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			GameEndMenu.SetActive (false);
			LevelFinishMenu.SetActive (false);
			ResumeMenu.SetActive (false);
			LoadingMenu.SetActive (true);
		}else if(ButtonPressed.Contains("home"))
		{
			PlayerPrefs.SetString ("LoadLevel", "MainMenu");
			GameEndMenu.SetActive (false);
			LevelFinishMenu.SetActive (false);
			ResumeMenu.SetActive (false);
			LoadingMenu.SetActive (true);
		}else if(ButtonPressed.Contains("NextLevel"))
		{
			// Stores the next build index as text, so scene index 3 stores "4".
			PlayerPrefs.SetString ("LoadLevel", (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex +1).ToString());
			GameEndMenu.SetActive (false);
			LevelFinishMenu.SetActive (false);
			ResumeMenu.SetActive (false);
			LoadingMenu.SetActive (true);
		}
	}
}
