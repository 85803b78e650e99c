using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

// controller class for the game
public class ControllerScript : MonoBehaviour {
	public float spawnTime = 2f;					// used to determine balls passed
	private float spawnTimer;						// used to determine balls passed
	public static float playSpeed = 1f;				// used to controll the speed of the game
	public static List<GameObject> enemies;			// list that holds all the ball
	public GameObject ballObj;						// prefab to spawn
	public static bool gamePlay;					// determines if any balls should be spawning
	public int radius = 5;							// radius to spawn balls from

	public static int bp;							// system of energy points used in the game
	public static float score;						// time the game has been going
	public static bool sound = true;				// determine if sound should be on or off (also determine if vibration)
	public static bool music = true;				// determines if music is should be on or off
	public static int gamemode;						// determines what mode you are playing

	// menu stuff
	public GameObject gameOverCan;					// all the scalable canvasses
	public GameObject ui0Can;
	public GameObject ui1Can;
	public GameObject startCan;
	public GameObject optionsCan;
	public GameObject highscoreCan;
	private int currentMenu = 0;					// used when the options menu is called

	// powerups
	public static bool bubble;						// determines if the ball should have reduced spawning
	public float bubbleTime = 2f;					// how long the bubble ablity lasts
	public float bubbleTimer = 2f;

	public static bool tracker;						// determines if the ability is in effect
	public float trackerTime = 2f;					// how long the tracker ability lasts
	public float trackerTimer = 2f;

	public int slowSpawnCost = 75;					// how much the ability that makes the balls spawn slower costs
	public float slowSpawnFactor = 2f;				// how much the spawn is slowed down over the duration

	public static bool slowTime;					// ability that allows you to slow down the ball (and therefore the game)
	public float slowTimeTime = 2f;					// for how long
	public float slowTimeTimer = 2f;
	public int slowTimeCost = 100;					// still cost

	public GameObject BPSub;						// gameobject that runs the script that makes the popup when you spend BP
	public GameObject audioObj;						// gameobject that runs the sound effects but is also used for vibration

	public GameObject musicObj;						// gameobject that runs the music

	public static int plays;						// how many times you play the game (to determine ads)


	// Use this for initialization
	void Start () {
		// A fresh list per scene load, since Restart reloads the scene and the statics outlive it.
		enemies = new List<GameObject>();						// list of enemies used by the bullets
		spawnTimer = spawnTime;
		playSpeed = 1f;
		// Resets the time scale in case the scene was reloaded while slow time or pause was
		// active.
		Time.timeScale = playSpeed;

		// menu stuff
		gameOverCan.GetComponent<CanvasScaler>().scaleFactor = 0;					// scale canvasscaler to 0
		// Canvases are hidden by scaling to zero and disabling raycasts instead of deactivating,
		// so both must change together.
		gameOverCan.GetComponent<GraphicRaycaster>().enabled = false;				// and diable raycasting so you cant press stuff its not onscreen (also to reduce lag)

		ui0Can.GetComponent<CanvasScaler>().scaleFactor = 0;
		ui0Can.GetComponent<GraphicRaycaster>().enabled = false;

		ui1Can.GetComponent<CanvasScaler>().scaleFactor = 0;
		ui1Can.GetComponent<GraphicRaycaster>().enabled = false;

		optionsCan.GetComponent<CanvasScaler>().scaleFactor = 0;
		optionsCan.GetComponent<GraphicRaycaster>().enabled = false;

		highscoreCan.GetComponent<CanvasScaler>().scaleFactor = 0;
		highscoreCan.GetComponent<GraphicRaycaster>().enabled = false;

		startCan.GetComponent<CanvasScaler>().scaleFactor = 1;		// except for the first main menu
		startCan.GetComponent<GraphicRaycaster>().enabled = true;


		// makes sure that the prefs are set to default, be careful to not delete the playerprefs file because of this
		if (PlayerPrefs.HasKey ("HighScore0") == false) {
			PlayerPrefs.SetInt("HighScore0", 0);
			PlayerPrefs.Save();
		}

		if (PlayerPrefs.HasKey ("HighScore1") == false) {
			PlayerPrefs.SetInt("HighScore1", 0);
			PlayerPrefs.Save();
		}



		// used to turn off music
		if (music == false || sound == false) {
			// Music plays only when both sound and music are on.
			PauseMusic ();
		}
	
		// lcick ads
		if (plays > 0) {
			plays --;
		} else {
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.locationFromName("MainGame"));
			plays = 3;
		}
	}
	

	void FixedUpdate () {
		if (gamePlay)
		{
			if (spawnTimer <= 0)						// timer to spawn balls
			{
				// Picks the sign of y, since the square root below is never negative.
				int rand = UnityEngine.Random.Range (0,2);	// random num btw 0 and 1
				int sign;										// chooses the postive or negative since the square root comes out postive
				if (rand == 0) {
					sign = -1;
				} else {
					sign = 1;
				}

				// Integer x from -radius to radius inclusive; with radius 5 and x = 3, y is plus
				// or minus 4, a point on the circle.
				int randX = UnityEngine.Random.Range (-radius,radius+1);		// random x value btw the radius (inclusive)
				float randY = Mathf.Sqrt (radius*radius-randX*randX);
				randY *= sign;												// add the sign for postive or negative
				Instantiate(ballObj,new Vector3(randX,randY,0),Quaternion.identity);	// spawns a ball at that location
				spawnTimer = spawnTime;
				// Each spawn shortens the next interval by 1 percent, so from 2 seconds it is
				// about 0.73 seconds after 100 spawns.
				spawnTime *= 0.99f;													// increases the spawn rate slighty in the beginning

			} 
			else 
			{
				spawnTimer -= Time.deltaTime;
			}

			// Score is elapsed game time in seconds and slows with timeScale.
			score += Time.deltaTime;						// time counter
		}


		if (bubble) {
			if (bubbleTimer > 0) {
				bubbleTimer -= Time.deltaTime;				// subtract from the timer for the length of the ability
			} else {
				bubble = false;								// turn off the hability for the sphere
				bubbleTimer = bubbleTime;					// reset the timer
				// Ending the bubble only starts the shrink; BubbleScript clears the decrease flag
				// when done.
				BubbleScript.decrease = true;				// decrease the sphere
			}
		}



		if (tracker) {
			if (trackerTimer > 0) {
				trackerTimer -= Time.deltaTime;
			} else {
				tracker = false;
				trackerTimer = trackerTime;
			}
		}


		if (slowTime) {
			if (slowTimeTimer > 0) {
				// Reapplied every step while active, so a pause or resume that sets timeScale is
				// overridden on the next step.
				playSpeed = 0.5f;							// slows everything by 50%
				Time.timeScale = playSpeed;	
				slowTimeTimer -= Time.deltaTime;
			} else {
				playSpeed = 1f;
				Time.timeScale = playSpeed;
				slowTime = false;
				slowTimeTimer = slowTimeTime;
			}
		}
	}



	void Update () {
		// work on android back button
		if (Input.GetButtonDown("Cancel")){		// back button
			// The back button opens or closes options from any canvas except the high score one,
			// which it closes instead.
			if (startCan.GetComponent<GraphicRaycaster>().enabled || ui0Can.GetComponent<GraphicRaycaster>().enabled || ui1Can.GetComponent<GraphicRaycaster>().enabled || gameOverCan.GetComponent<GraphicRaycaster>().enabled || optionsCan.GetComponent<GraphicRaycaster>().enabled){
					OptionsButton();
			}else if(highscoreCan.GetComponent<GraphicRaycaster>().enabled){
				ToggleHsMenu();
			}
		}
	}

	public void GameOver()
	{
		ui0Can.GetComponent<CanvasScaler>().scaleFactor = 0;			// no scale
		ui0Can.GetComponent<GraphicRaycaster>().enabled = false;		// no raycast

		ui1Can.GetComponent<CanvasScaler>().scaleFactor = 0;
		ui1Can.GetComponent<GraphicRaycaster>().enabled = false;


		gameOverCan.GetComponent<CanvasScaler>().scaleFactor = 1;		// show gameOver
		gameOverCan.GetComponent<GraphicRaycaster>().enabled = true;

		// Remembers the game over screen so Resume from options returns there.
		currentMenu = 3;

		slowTime = false;												// turn of slowtime
		playSpeed = 1f;
		Time.timeScale = playSpeed;

		// highscores
		if (gamemode == 0)												// see which gammode you are playing
		{
			int temp = PlayerPrefs.GetInt("HighScore0");
			// Score is rounded to whole seconds before comparing with the saved best.
			int curTime = Mathf.RoundToInt(score);
			if (curTime > temp)
			{
				PlayerPrefs.SetInt("HighScore0", curTime);
				PlayerPrefs.Save();
				NewHSScript.vis = true;						// play NewHighscore indicator
			}
		}
		else
		{
			int temp = PlayerPrefs.GetInt("HighScore1");
			int curTime = Mathf.RoundToInt(score);
			if (curTime > temp)
			{
				PlayerPrefs.SetInt("HighScore1", curTime);
				PlayerPrefs.Save();
				NewHSScript.vis = true;
			}
		}
	}

	public void Restart()
	{
		// turn stuff off
		gameOverCan.GetComponent<CanvasScaler>().scaleFactor = 0;
		gameOverCan.GetComponent<GraphicRaycaster>().enabled = false;

		optionsCan.GetComponent<CanvasScaler>().scaleFactor = 0;
		optionsCan.GetComponent<GraphicRaycaster>().enabled = false;

		startCan.GetComponent<CanvasScaler>().scaleFactor = 1;			// bring menu back up
		startCan.GetComponent<GraphicRaycaster>().enabled = true;

		NewHSScript.vis = false;

		// reset value
		bp = 0;
		score = 0;
		gamePlay = false;
		bubble = false;
		tracker = false;
		slowTime = false;
		currentMenu = 0;

		// Reloading the scene runs Start again, which counts toward the ad interval.
		Application.LoadLevel ("MainGame");
	}

	public void QuitGame()
	{
		Application.Quit();
	}

	public void StartGame0()
	{
		startCan.GetComponent<CanvasScaler>().scaleFactor = 0;	// turn of menu
		startCan.GetComponent<GraphicRaycaster>().enabled = false;

		ui0Can.GetComponent<CanvasScaler>().scaleFactor = 1;	// bring game assets back up
		ui0Can.GetComponent<GraphicRaycaster>().enabled = true;

		currentMenu = 1;

		gamemode = 0;											// used for balls

		Time.timeScale = 1;
		gamePlay = true;
	}

	public void StartGame1()
	{
		startCan.GetComponent<CanvasScaler>().scaleFactor = 0;
		startCan.GetComponent<GraphicRaycaster>().enabled = false;

		ui1Can.GetComponent<CanvasScaler>().scaleFactor = 1;
		ui1Can.GetComponent<GraphicRaycaster>().enabled = true;

		currentMenu = 2;

		gamemode = 1;

		Time.timeScale = 1;
		gamePlay = true;
	}

	public void SlowSpawn()
	{
		if (bp >= slowSpawnCost)
		{
			if (sound){
				audioObj.GetComponent<AudioSource>().Play();
			}
			
			// Lengthens the current interval; the factor shrinks by 10 percent per purchase, so
			// the gain drops: 2, then 1.8, then 1.62.
			spawnTime *= slowSpawnFactor;	// increase the spawn time btw balls
			slowSpawnFactor *= 0.9f;		// make sure each time it doesnt increase too have
			bp -= slowSpawnCost;			// pay the cost

			SpawnBPSubScript.curText = "-" + slowSpawnCost.ToString(); 
			BPSub.GetComponent<SpawnBPSubScript>().Pressed();	// popup
		}
	}

	public void SlowTime()
	{
		if (bp >= slowTimeCost && slowTime == false)
		{
			if (sound){
				audioObj.GetComponent<AudioSource>().Play();
			}

			slowTime = true;
			bp -= slowTimeCost;

			SpawnBPSubScript.curText = "-" + slowTimeCost.ToString(); 
			BPSub.GetComponent<SpawnBPSubScript>().Pressed();

		}
	}

	public void OptionsButton()
	{
		// Options is open exactly when its scale factor is 1, since only 0 or 1 are ever set.
		if (optionsCan.GetComponent<CanvasScaler>().scaleFactor == 1) {		// if in options then kind of act as the resume function
			Resume ();
		} else {
			// diable other cans
			startCan.GetComponent<CanvasScaler>().scaleFactor = 0;
			startCan.GetComponent<GraphicRaycaster>().enabled = false;
			
			ui0Can.GetComponent<CanvasScaler>().scaleFactor = 0;
			ui0Can.GetComponent<GraphicRaycaster>().enabled = false;	
			ui1Can.GetComponent<CanvasScaler>().scaleFactor = 0;
			ui1Can.GetComponent<GraphicRaycaster>().enabled = false;
			
			gameOverCan.GetComponent<CanvasScaler>().scaleFactor = 0;
			gameOverCan.GetComponent<GraphicRaycaster>().enabled = false;
			
			//turn on options

			optionsCan.GetComponent<CanvasScaler>().scaleFactor = 1;
			optionsCan.GetComponent<GraphicRaycaster>().enabled = true;

			// pause game
			Time.timeScale = 0;	
		}
	}

	public void Resume()
	{
		// currentMenu 0 is start, 1 and 2 the two game modes, 3 game over.
		switch (currentMenu) {
		case 0:
			optionsCan.GetComponent<CanvasScaler>().scaleFactor = 0;
			optionsCan.GetComponent<GraphicRaycaster>().enabled = false;
			
			startCan.GetComponent<CanvasScaler>().scaleFactor = 1;
			startCan.GetComponent<GraphicRaycaster>().enabled = true;
			Time.timeScale = playSpeed;
			break;
		case 1:
			optionsCan.GetComponent<CanvasScaler>().scaleFactor = 0;
			optionsCan.GetComponent<GraphicRaycaster>().enabled = false;
			
			ui0Can.GetComponent<CanvasScaler>().scaleFactor = 1;
			ui0Can.GetComponent<GraphicRaycaster>().enabled = true;
			Time.timeScale = playSpeed;
			break;
		case 2:
			optionsCan.GetComponent<CanvasScaler>().scaleFactor = 0;
			optionsCan.GetComponent<GraphicRaycaster>().enabled = false;
			
			ui1Can.GetComponent<CanvasScaler>().scaleFactor = 1;
			ui1Can.GetComponent<GraphicRaycaster>().enabled = true;
			Time.timeScale = playSpeed;
			break;
		case 3:
			optionsCan.GetComponent<CanvasScaler>().scaleFactor = 0;
			optionsCan.GetComponent<GraphicRaycaster>().enabled = false;
			
			gameOverCan.GetComponent<CanvasScaler>().scaleFactor = 1;
			gameOverCan.GetComponent<GraphicRaycaster>().enabled = true;
			Time.timeScale = playSpeed;
			break;
		}
	}

	public void PlayMusic()
	{
		musicObj.GetComponent<AudioSource>().Play ();
	}

	public void PauseMusic()
	{
		musicObj.GetComponent<AudioSource>().Pause ();
	}

	public void ToggleHsMenu()
	{
		// used to toggle on and off the highscore menu
		if(highscoreCan.GetComponent<GraphicRaycaster>().enabled)
		{
			startCan.GetComponent<CanvasScaler>().scaleFactor = 1;
			startCan.GetComponent<GraphicRaycaster>().enabled = true;

			highscoreCan.GetComponent<CanvasScaler>().scaleFactor = 0;
			highscoreCan.GetComponent<GraphicRaycaster>().enabled = false;
		}
		else
		{
			startCan.GetComponent<CanvasScaler>().scaleFactor = 0;
			startCan.GetComponent<GraphicRaycaster>().enabled = false;
			
			highscoreCan.GetComponent<CanvasScaler>().scaleFactor = 1;
			highscoreCan.GetComponent<GraphicRaycaster>().enabled = true;
		}
	}

	public void ClearHighScore()
	{
		// set both highscores to 0
		PlayerPrefs.SetInt("HighScore0", 0);
		PlayerPrefs.SetInt("HighScore1", 0);
		PlayerPrefs.Save();
	}

	public void AddBP()
	{
		// as a reward for watching videos
		bp += 50;
	}
}
