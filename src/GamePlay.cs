/*
 * Runs one mission scene. It reads the level number from saved preferences, plays that level's
 * cutscene or enables the level at once, and moves control between three player rigs: the Intense
 * shooter, the Invector character and the driver. A static singleton lets enemies report kills
 * through increaseEnemyKilledCount, which counts a kill only if it matches the level's death type
 * and, when a list is set, an allowed enemy name. Each frame, Update checks kill counts, finish
 * points, the vehicle camera and the health bar. After a delay it shows a win or fail panel, whose
 * buttons save progress and coins and load other scenes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using IntenseTPS.Common;
using IntenseTPS;
using Invector.CharacterController;
public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. Every static method below goes through it, so they need a GamePlay to have run
    /// Awake first.
    /// </summary>
    public static GamePlay gameplay;
    /// <summary>
    /// The death type a kill must have to count toward EnemyKilledCount. It is set per level in
    /// LoadLevel.
    /// </summary>
    DeathType dtype;
    /// <summary>
    /// While null, a kill counts whatever the enemy's name. Once AddNameOfEnemyAllowed runs, only
    /// exact listed names count, so spawned copies need their "(Clone)" suffix, as level 3 lists
    /// them.
    /// </summary>
    List<string> nameOfEnemyAllowed;
    [Header("CutSceneS")]
    public List<GameObject> CutScenes;
    /// <summary>
    /// Stays true while a cutscene runs. Update loads the level once the cutscene object has been
    /// destroyed.
    /// </summary>
    public bool cutSceneIsPlaying=false;
    GameObject currentCutScene;

    /// <summary>
    /// The prompt for entering a vehicle. The first rig turned on finds it by name and hides it.
    /// </summary>
    public GameObject getInVehicle;
    /// <summary>
    /// The rig currently under control. TurnControls and the health bar choose their behaviour from
    /// which component this object carries.
    /// </summary>
    public GameObject player;
    public AudioClip deathsoundgetter;
    /// <summary>
    /// Static copy of deathsoundgetter, so other scripts can read the clip without the instance.
    /// </summary>
    public static AudioClip deathSound;
    /// <summary>
    /// Qualifying kills in this scene. Only a scene reload resets it.
    /// </summary>
    public int EnemyKilledCount=0;
    /// <summary>
    /// Set when the Intense rig enters a car, so getOutOfCar restores that rig instead of the
    /// Invector one.
    /// </summary>
    bool intense;
    public bl_MiniMap mapScript;
    /// <summary>
    /// A 1-based level number, used as Levels[currentLevel - 1]. Awake replaces it with the stored
    /// value unless UseCustomLevel is set.
    /// </summary>
    public int currentLevel = 1;
    [Header("InvectorPlayer")]
    public GameObject invectorPlayer;
    public GameObject invectorRoot;
    public Canvas invectorCanvas;
    public GameObject invectorCamera;
    public AudioClip PunchSound;
    public AudioClip ScoreSound;
    public Invector.vCharacter invectorChrachter;

    [Header("DriverPlayer")]
    public GameObject driverPlayer;
    public GameObject driverRoot;
    public GameObject driverCamera;
    public Canvas driverCanvas;


    [Header("IntensePlayer")]
    public GameObject intensePlayer;
    public GameObject intenseRoot;
    public GameObject intenseCamera;
    public Canvas intenseCanvas;
    public GameObject Rpg;
    public Health IntenseHealth;

    [HideInInspector]
    public bool levelcompleted = false;
    /// <summary>
    /// When true, the Inspector's currentLevel is used and written to preferences in place of the
    /// stored level.
    /// </summary>
    public bool UseCustomLevel=false;
    /// <summary>
    /// Level roots in play order; index 0 holds level 1.
    /// </summary>
    public List<GameObject> Levels;

    [Header("GUI")]
    public GameObject pause;
    public GameObject levelup, levelfailed, exit, rateus,missionSatement;
    public AudioClip click;
    public Image healthBar;
    [Header("Level 3")]
    public GameObject policeSwitch_3_1;
    public GameObject policeSwitch_3_2;
    [Header("Level 4")]
    public GameObject Enemy_4_1;
    [Header("Level 5")]
    public GameObject finishPoint_5_1;

    [Header("Level 9")]
    public GameObject Enemy_9_1;
    public GameObject finishPoint_9_1;

    [Header("Level 14")]
    public GameObject finishPoint_14_1;
    [Header("Level 15")]
    public GameObject finishPoint_15_1;
    public SampleAd AdsObj;
    /// <summary>
    /// True during ActivateFinishPoint's 3 second wait, so Update does not start that coroutine
    /// again every frame.
    /// </summary>
    bool coroutineIsRunning;

    // Use this for initialization
    void Awake()
    {
        // Assigned before anything else because LoadLevel and the rig methods read the singleton.
        gameplay = this;
        deathSound = deathsoundgetter;
        // Time.timeScale is global and survives scene loads, so a pause left at 0 is cleared here.
        Time.timeScale = 1;
     
             if (!UseCustomLevel)
            {
                // On first run no key exists: 1 is stored and the field keeps its Inspector value.
                if (PlayerPrefs.HasKey("CurrentLevel"))
                {
                    currentLevel = PlayerPrefs.GetInt("CurrentLevel");
                }
                else
                {
                    PlayerPrefs.SetInt("CurrentLevel", 1);
                }
            }
        // Writes the level in use back, so a custom level also becomes the stored one.
        PlayerPrefs.SetInt("CurrentLevel", currentLevel);

        // Find returns null when no cutscene matches. A stored level above Levels.Count throws on
        // the index.
        currentCutScene = CutScenes.Find((cutScene)=> cutScene.name == Levels[currentLevel - 1].name+"CutScene");

        // With no cutscene the level starts now. Otherwise Update starts it when the cutscene is
        // gone.
        if (currentCutScene == null)
        {
            LoadLevel(currentLevel);
        }

        else
        {
            cutSceneIsPlaying = true;
            currentCutScene.SetActive(true);
        }
    }

    void Start()
    {
        // Replaces any Inspector reference with the first SampleAd found in the scene.
        AdsObj = FindObjectOfType(typeof(SampleAd)) as SampleAd;
        AdsObj.chartboostAdsWithAdMob();
    }

    /// <summary>
    /// Runs once per scene, from Awake or from Update after the cutscene. It shows the mission
    /// statement, enables the level root, sets the win rules, and then places the right rig at the
    /// level's start point.
    /// </summary>
    public void LoadLevel(int currentLevel)
    {
        print("Gameplay.loadlevel    " + currentLevel);
        // Shown before play. Its Next button, missionstatementNext, is what turns controls on.
        missionSatement.SetActive(true);
        // Uses Unity's object truth test, so an unassigned entry takes the else branch.
        if (Levels[currentLevel - 1])
            Levels[currentLevel - 1].SetActive(true);
        else
        {
            print("Level Does Not Exist");
        }
        // Sets the death type each level counts and, for some levels, the enemy names allowed. A
        // level with no case keeps the enum's default type and an unrestricted name list.
        switch (currentLevel)
        {
            case 1:

                dtype = DeathType.melee;
                break;

            case 2:

                dtype = DeathType.accident;
                break;


            case 3:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                AIContoller.addHumanToPrefabs(policeSwitch_3_1, false);

                AddNameOfEnemyAllowed("AIPoliceSwitch(Clone)");
                AddNameOfEnemyAllowed("policeIntense(Clone)");
                break;



            case 4:

                dtype = DeathType.melee;
                AIContoller.manager.changeAiSwitching();
                AddNameOfEnemyAllowed(Enemy_4_1.name);
                break;


            case 5:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                AddNameOfEnemyAllowed("EnemyIntense");
                break;

            case 6:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                AddNameOfEnemyAllowed("EnemyIntense");
                break;


            case 7:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                AddNameOfEnemyAllowed("policeIntense");
                break;


            case 8:

                dtype = DeathType.melee;
                AddNameOfEnemyAllowed("vEnemyAI");
                break;
            case 9:

                dtype = DeathType.melee;
                AddNameOfEnemyAllowed("vEnemyAI");
                break;

                case 10:

                dtype = DeathType.Explode;
                AIContoller.manager.changeAiSwitching();
                // Level 10 gives the Intense rig the RPG, and its win needs an Explode kill.
                intensePlayer.GetComponent<PlayerAtts>().weapons.Add(Rpg);
                break; 
            case 11:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                break;
            case 12:
                dtype = DeathType.melee;
                AIContoller.manager.changeAiSwitching();
                AddNameOfEnemyAllowed("BeachEnemy");
                break;
            case 13:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                break;
            case 14:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                AddNameOfEnemyAllowed("EnemyIntense");
                break;
            case 16:

                dtype = DeathType.melee;
                AddNameOfEnemyAllowed("vEnemyAI");
                break;
            case 17:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                AddNameOfEnemyAllowed("EnemyIntense");
                break;
            case 18:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                break;
            case 19:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                AddNameOfEnemyAllowed("EnemyIntense");
                break;
            case 20:

                dtype = DeathType.fire;
                AIContoller.manager.changeAiSwitching();
                break;

        }




        // Looks the start point up by name under the level root, and the same lookup is repeated
        // for the chosen rig.
        if (Levels[currentLevel-1].transform.FindChild("StartPointOfPlayer"))
        {
            // Listed levels use the Invector rig; the others use the Intense rig. For example,
            // level 4 spawns the Invector rig and level 3 the Intense rig.
            if(currentLevel==1 || currentLevel == 2 || currentLevel == 4 || currentLevel == 6 || currentLevel == 8 || currentLevel == 9 || currentLevel == 12||currentLevel==15|| currentLevel == 16)
            {
               TurnOnInvectorPlayer(Levels[currentLevel-1].transform.FindChild("StartPointOfPlayer"));
            }
            else
           {
               TurnOnIntensePlayer(Levels[currentLevel-1].transform.FindChild("StartPointOfPlayer"));

           }
        }
        else
        {
            print("Start point Not Found in Level");
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Re-applied every frame, so no other script can leave the screen in another orientation.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Unity's == treats a destroyed object as null, so a cutscene that destroys itself
        // triggers LoadLevel. Clearing the flag makes that happen once.
        if (cutSceneIsPlaying && currentCutScene == null)
        {
            cutSceneIsPlaying = false;
            LoadLevel(currentLevel);
        }

        // Picks the health source from the current rig. A rig with neither component leaves the
        // bar at its last value.
        if (player.GetComponent<PlayerAtts>())
            healthBar.fillAmount = IntenseHealth.health / IntenseHealth.maxHealth;
        else if (player.GetComponent<vThirdPersonController>())
            healthBar.fillAmount = invectorChrachter.currentHealth / invectorChrachter.maxHealth;

        // The bar is hidden on reaching zero, so the fail countdown starts at most once. The panel
        // appears 2 seconds later.
        if (gameplay.player != null && healthBar.gameObject.activeSelf)
            if (healthBar.fillAmount <= 0.0f)
            {
                healthBar.gameObject.SetActive(false);

                if (!levelfailed.activeSelf)
                    StartCoroutine(wait(LevelFailed, 2.0f));
            }

        // Per-level win checks. The levelcompleted flag makes each win fire a single time. The
        // counts use >=, so kills reported in the same frame cannot jump past the target.
        switch (currentLevel)
        {
            case 1:

                if (!levelcompleted && EnemyKilledCount >= 1)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 2:
                if (!levelcompleted && EnemyKilledCount >= 3)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 3:
                if (!levelcompleted && EnemyKilledCount >= 3)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 4:
                if (!levelcompleted && EnemyKilledCount >= 4)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 5:
                // On levels 5, 9 and 14, once the kill target is reached the finish point appears
                // 3 seconds later. The win then comes from the static
                // FinishPointDestination.reached flag, which is cleared here so it does not carry
                // into another check.
                if (EnemyKilledCount>=3&&!finishPoint_5_1.activeSelf && !levelcompleted && !coroutineIsRunning)
                    StartCoroutine(ActivateFinishPoint(finishPoint_5_1));
                if (FinishPointDestination.reached)
                {
                    FinishPointDestination.reached = false;
                    finishPoint_5_1.SetActive(false);
                    DeleteMapIcon(finishPoint_5_1);
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 6:
                // Level 6 is won when the vehicle camera is enabled and following an object named
                // "PoliceCar(Clone)".
                if (!levelcompleted && driverCamera.GetComponent<VehicleCamera>().isActiveAndEnabled && driverCamera.GetComponent<VehicleCamera>().target.name == "PoliceCar(Clone)")
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 7:
                if (!levelcompleted && EnemyKilledCount >= 4)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 8:
                if (!levelcompleted && EnemyKilledCount >= 5)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 9:
                if (EnemyKilledCount >= 1 && !finishPoint_9_1.activeSelf && !levelcompleted && !coroutineIsRunning)
                    StartCoroutine(ActivateFinishPoint(finishPoint_9_1));
                if (FinishPointDestination.reached)
                {
                    FinishPointDestination.reached = false;
                    finishPoint_9_1.SetActive(false);
                    DeleteMapIcon(finishPoint_9_1);
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
                case 10:
                if (!levelcompleted && EnemyKilledCount >= 1)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 11:
                if (!levelcompleted && EnemyKilledCount >= 3)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 12:
                if (!levelcompleted && EnemyKilledCount >= 5)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 13:
                if (!levelcompleted && EnemyKilledCount >= 7)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 14:

                if (EnemyKilledCount >= 2 && !finishPoint_14_1.activeSelf && !levelcompleted && !coroutineIsRunning)
                    StartCoroutine(ActivateFinishPoint(finishPoint_14_1));
                if (FinishPointDestination.reached)
                {
                    FinishPointDestination.reached = false;
                    finishPoint_14_1.SetActive(false);
                    DeleteMapIcon(finishPoint_14_1);

                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;

            case 15:

                // Level 15 has no kill target. The finish point appears 3 seconds after the
                // vehicle camera first becomes active.
                if (driverCamera.GetComponent<VehicleCamera>().isActiveAndEnabled && !finishPoint_15_1.activeSelf && !levelcompleted && !coroutineIsRunning)
                    StartCoroutine(ActivateFinishPoint(finishPoint_15_1));
                if (FinishPointDestination.reached)
                {
                    FinishPointDestination.reached = false;
                    finishPoint_15_1.SetActive(false);
                    DeleteMapIcon(finishPoint_15_1);
                    levelcompleted = true;

                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 16:
                if (EnemyKilledCount >= 4 && !levelcompleted)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 17:
                if (EnemyKilledCount >= 1 && !levelcompleted)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 18:
                if (EnemyKilledCount >= 5 && !levelcompleted)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 19:
                if (EnemyKilledCount >= 1 && !levelcompleted)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
            case 20:
                if (EnemyKilledCount >= 10 && !levelcompleted)
                {
                    levelcompleted = true;
                    StartCoroutine(wait(completed, 2.0f));
                }
                break;
        }



    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so a pause (timeScale 0) halts the countdown. The
    /// callback's bool result is discarded.
    /// </summary>
    IEnumerator wait(Func<bool> myMethod, float amount)
    {
        yield return new WaitForSeconds(amount);
        myMethod();
    }

    /// <summary>
    /// Awards 200 coins and disables controls. Odd levels above 1 show the rating prompt, whose
    /// Later button leads to the level-up panel; the others show level-up directly. For example,
    /// level 3 gets rateus, while levels 1 and 2 get levelup.
    /// </summary>
    public bool completed()
    {
        // controls off and results on
        IncreaseCoins(200);
        TurnControls(false);
        if (currentLevel > 1 && currentLevel % 2 != 0)
            rateus.SetActive(true);
        else
        {
            levelup.SetActive(true);
            print("GamePlay.LevelCompleted");
        }
        return true;
    }

    /// <summary>
    /// Unlike completed, this grants no coins.
    /// </summary>
    public bool LevelFailed()
    {
        TurnControls(false);
        levelfailed.SetActive(true);
        return true;
    }

    /// <summary>
    /// Dismisses the mission statement and gives the current rig its controls.
    /// </summary>
    public void missionstatementNext()
    {
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        missionSatement.SetActive(false);
        
        TurnControls(true);
    }

    /// <summary>
    /// Stores the next level unless this was the last one, then loads the "Loading" scene with
    /// NextLevel set to 1. With 20 level roots, finishing level 20 leaves 20 stored.
    /// </summary>
    public void levelUpNext()
    {
		AdsObj.ShowAds (AdsObj.randNum);


		AudioSource.PlayClipAtPoint(click, transform.position);
        // Undoes any pause before the scene changes.
        Time.timeScale = 1;
        if (currentLevel < Levels.Count)
        {
            currentLevel += 1;
			LevelManger.ins.LevelCompleted (2);
            PlayerPrefs.SetInt("CurrentLevel",currentLevel);
        }
        levelup.SetActive(false);
        PlayerPrefs.SetInt("NextLevel", 1);
        SceneManager.LoadScene("Loading");
    }
    public void Home()
    {
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        SceneManager.LoadScene("MAINMENU");
    }
    /// <summary>
    /// Reloads the active scene. Awake then reads the same stored level, and the kill count starts
    /// again from 0.
    /// </summary>
    public void restart()
    {
        AdsObj.ShowAds(AdsObj.randNum);
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// Closes the fail panel and opens the app's store page.
    /// </summary>
    public void RateUs()
    {
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        levelfailed.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.actiongame");
    }
    public void Now()
    {
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.actiongame");
        rateus.SetActive(false);
    }
    /// <summary>
    /// Returns to the level-up panel so its Next button can still advance.
    /// </summary>
    public void Later()
    {
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        rateus.SetActive(false);
        levelup.SetActive(true);
    }
    /// <summary>
    /// Confirms exit. Application.Quit does nothing inside the editor.
    /// </summary>
    public void Yes()
    {
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        Application.Quit();
    }
    public void No()
    {
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        exit.SetActive(false);
    }
    /// <summary>
    /// Controls are disabled before time stops. A timeScale of 0 also freezes pending wait and
    /// ActivateFinishPoint delays until Resume.
    /// </summary>
    public void Pause()
    {
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        pause.SetActive(true);
        TurnControls (false);
        Time.timeScale = 0.0f;
    }
    public void Resume()
    {
        AudioSource.PlayClipAtPoint(click, player.transform.position);
        pause.SetActive(false);
        TurnControls(true);
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Places the restored rig where the driver is, since player is the driver rig here.
    /// TurnOffDriverPlayer's TurnControls(false) acts on the new rig's canvas, so
    /// TurnControls(true) must come after it.
    /// </summary>
    public void getOutOfCar()
    {
        if (gameplay.intense)
        {
            TurnOnIntensePlayer(gameplay.player.transform);
			gameplay.intense = false;
        }
        else 
        {
            TurnOnInvectorPlayer(gameplay.player.transform);
        }
        TurnOffDriverPlayer();
        gameplay.TurnControls(true);
    }

    /// <summary>
    /// Any rig other than the Invector one is treated as Intense and remembered in intense. The
    /// driver rig spawns at the on-foot rig's position.
    /// </summary>
    public void GetInCar()
    {
        GameControl.driving = true;
        if (player == invectorPlayer)
        {
            TurnOffInvectorPlayer();
        }
        else
        {
            TurnOffIntensePlayer();
            intense = true;
        }
        TurnOnDriverPlayer(player.transform);
    }

   /// <summary>
   /// Entry point for enemies reporting a death. For example, on level 3 a fire death of
   /// "policeIntense(Clone)" counts, while a melee death or an unlisted name does not.
   /// </summary>
   public static void increaseEnemyKilledCount(DeathType dType,string NameOfEnemy)
    {
        if (dType == gameplay.dtype)
        {
            if (gameplay.nameOfEnemyAllowed == null)
                gameplay.EnemyKilledCount++;
            else if (gameplay.nameOfEnemyAllowed.Contains(NameOfEnemy))
            {
                gameplay.EnemyKilledCount++;

              }
        }
    }

    /// <summary>
    /// Creates the list on first use. A repeated name is added again but changes no Contains
    /// result.
    /// </summary>
    public void AddNameOfEnemyAllowed(string name)
    {
        if (nameOfEnemyAllowed == null)
            nameOfEnemyAllowed = new List<string>();
        nameOfEnemyAllowed.Add(name);
    }

	/// <summary>
	/// Moves the rig and its camera to the spawn transform. It restores the tag, the HideUnhide
	/// child and the collider that TurnOffIntensePlayer removed, then points player and the minimap
	/// at this rig.
	/// </summary>
	public static void TurnOnIntensePlayer(Transform transform)
    {
        gameplay.intenseRoot.SetActive(true);
        gameplay.intensePlayer.transform.position = transform.position;
        gameplay.intensePlayer.transform.rotation = transform.rotation;
        gameplay.intenseCamera.transform.position = transform.position;
        gameplay.intenseCamera.transform.rotation = transform.rotation;
        gameplay.intensePlayer.tag = "Player";
        gameplay.intensePlayer.transform.Find("HideUnhide").gameObject.SetActive(true);
        gameplay.intensePlayer.GetComponent<Collider>().enabled = true;
        gameplay.intenseCamera.SetActive(true);
        if (gameplay.getInVehicle == null)
        {
            // GameObject.Find only returns active objects, so the prompt must still be active on
            // this first lookup.
            gameplay.getInVehicle = GameObject.Find("DriveVehicleIntense");
            gameplay.getInVehicle.SetActive(false);
        }
        gameplay.player = gameplay.intensePlayer;
        gameplay.mapScript.m_Target = gameplay.player;

    }
    /// <summary>
    /// Hides the Intense rig by retagging it, hiding its child and disabling its collider, rather
    /// than deactivating the object. TurnControls runs while player still refers to this rig, so
    /// the Intense canvas is the one disabled.
    /// </summary>
    public static void TurnOffIntensePlayer()
    {
        gameplay.intensePlayer.tag = "fake";
        gameplay.intensePlayer.transform.Find("HideUnhide").gameObject.SetActive(false);
        gameplay.intensePlayer.GetComponent<Collider>().enabled = false;
        gameplay.TurnControls(false);
        gameplay.intenseCamera.SetActive(false);
        gameplay.player = gameplay.intensePlayer;
    }
	/// <summary>
	/// The position is set before the root and the rig are activated, so the rig appears at the
	/// spawn point.
	/// </summary>
	public static void TurnOnInvectorPlayer(Transform transform)
    {
        gameplay.invectorPlayer.transform.position = transform.position;
        gameplay.invectorPlayer.transform.rotation = transform.rotation;
        gameplay.invectorCamera.transform.position = transform.position;
        gameplay.invectorCamera.transform.rotation = transform.rotation;

        gameplay.invectorRoot.SetActive(true);
        if (gameplay.getInVehicle == null)
        {
            gameplay.getInVehicle = GameObject.Find("DriveVehicleInvector");
            gameplay.getInVehicle.SetActive(false);
        }
        gameplay.invectorPlayer.SetActive(true);
        gameplay.player = gameplay.invectorPlayer;
        gameplay.mapScript.m_Target = gameplay.player;

    }
    /// <summary>
    /// Controls are turned off while player still refers to the Invector rig, so its canvas is the
    /// one disabled.
    /// </summary>
    public static void TurnOffInvectorPlayer()
    {

        gameplay.invectorRoot.SetActive(false);
        gameplay.TurnControls(false);
        gameplay.invectorPlayer.SetActive(false);
    }
    public static void TurnOffDriverPlayer()
    {
        gameplay.driverPlayer.SetActive(false);
        gameplay.driverRoot.SetActive(false);
        gameplay.TurnControls(false);
    }

    /// <summary>
    /// TurnControls runs after player is reassigned, so it acts on the new rig's canvas.
    /// </summary>
    public static void TurnOnDriverPlayer(Transform transform)
    {
        gameplay.driverPlayer.transform.position = transform.position;
        gameplay.driverPlayer.transform.rotation = transform.rotation;
        gameplay.driverCamera.transform.position = transform.position;
        gameplay.driverCamera.transform.rotation = transform.rotation;
        gameplay.driverPlayer.SetActive(true);
        gameplay.driverRoot.SetActive(true);
        gameplay.player = gameplay.driverPlayer;
        gameplay.mapScript.m_Target = gameplay.player;
        gameplay.TurnControls(true);
    }
    /// <summary>
    /// Reads the stored coins, 0 if none, and adds the amount. For example, 350 stored plus 200
    /// saves 550.
    /// </summary>
    public static void IncreaseCoins(int amount)
    {
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 0) + amount);
    }

    /// <summary>
    /// coroutineIsRunning brackets the wait, which keeps Update from starting a second copy.
    /// </summary>
    IEnumerator ActivateFinishPoint(GameObject finishPoint)
    {
        coroutineIsRunning = true;
        yield return new WaitForSeconds(3);
        finishPoint.SetActive(true);
        coroutineIsRunning = false;
    }

    /// <summary>
    /// Removes the finish point's minimap icon only when it has a map item with a graphic.
    /// </summary>
    public void DeleteMapIcon(GameObject finishPoint)
    {
        bl_MiniMapItem mapItem = finishPoint.GetComponent<bl_MiniMapItem>();
        if (mapItem && mapItem.Graphic)
            mapItem.Graphic.GetComponent<bl_IconItem>().DestroyIcon(true);
    }

    /// <summary>
    /// Only the first matching component's canvas changes. A player with none of them leaves every
    /// canvas as it is.
    /// </summary>
    public void TurnControls(bool value)
    {

        if (player.GetComponent<PlayerAtts>())
            intenseCanvas.enabled = value;

        else if (player.GetComponent<vThirdPersonController>())
            invectorCanvas.enabled = value;

        else if (player.GetComponent<DriveVehicle>())
            driverCanvas.enabled = value;
    }
}
