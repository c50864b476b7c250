using System;
using UnityEngine;

public class GameManager : FContainer
{
	private Progress progress;
	
	private MainMenuState mainMenuState;
	
	private PlayState playState;

	private string currentState;
	
	private Gameover gameover;
	
	private static bool useGameCenter;
	
	private StatsState stats;
	
	private PauseMenu pauseMenu;
	
	private HowToPlay htp;
	
	private bool firstTime;
	
	// background
	FSprite bkgd;
	ScrollImgs treesFront;
	ScrollImgs treesBack;
	ScrollImgs stars;
	
	// hud
	HUD hud;
	
	// transition rectangle
	FSprite transRect;
	
	// speed to transition between states
	static float FADE_SPEED = 2.0f;
	
	public GameManager()
	{
		this.firstTime = true;
		this.progress = new Progress();
		
		this.loadResources();
		
		// background
		bkgd = new FSprite("bkgd");
		bkgd.width = Futile.screen.width;
		bkgd.height = Futile.screen.height;
		bkgd.x = bkgd.width / 2;
		bkgd.y = bkgd.height / 2;
		
		// tree scrolling background
		this.stars = new ScrollImgs("stars");
		this.treesBack = new ScrollImgs("trees_back");
		this.treesFront = new ScrollImgs("trees_front");
		
		// play state
		this.playState = new PlayState();
		
		// hud
		this.hud = new HUD();
		this.hud.pauseBtn.SignalPress += this.HandlePause;
		
		// main menu
		this.mainMenuState = new MainMenuState();
		
		// stats screen
		this.stats = new StatsState();
		
		// gameover state
		this.gameover = new Gameover();
		this.gameover.playAgainBtn.SignalRelease += this.HandlePlayAgain;
		this.gameover.statsBtn.SignalRelease += this.HandleStats;
		this.gameover.gameCenterBtn.SignalRelease += this.HandleGameCenter;
		this.gameover.twitterBtn.SignalRelease += this.HandleTwitter;
		
		// pause menu
		this.pauseMenu = new PauseMenu();
		this.pauseMenu.resumeBtn.SignalRelease += this.HandleResume;
		this.pauseMenu.startOverBtn.SignalRelease += this.HandleStartOver;
		
		// how to play image
		this.htp = new HowToPlay();
		
		// transition rectangle
		this.transRect = new FSprite("overlay");
		this.transRect.width = Futile.screen.width;
		this.transRect.height = Futile.screen.height;
		this.transRect.x = Futile.screen.halfWidth;
		this.transRect.y = Futile.screen.halfHeight;
		
		this.reset();
		
		// game center stuff
		useGameCenter = false;
		Social.localUser.Authenticate(this.ProcessAuthentication);
	}

	// called when the game manager begins
	public void reset()
	{
		this.currentState = "fadeIn";
		
		// reset stuff
		this.playState.x = 0.0f;
		this.playState.y = 0.0f;
		this.playState.reset();
		
		this.stars.x = 0.0f;
		this.stars.y = 0.0f;
		this.stars.reset();
		
		this.treesBack.x = 0.0f;
		this.treesBack.y = 0.0f;
		this.treesBack.reset();
		
		this.treesFront.x = 0.0f;
		this.treesFront.y = 0.0f;
		this.treesFront.reset();
		
		this.hud.reset();
		
		this.mainMenuState.reset(this.firstTime);
		
		// add the containers for each screen
		this.RemoveAllChildren();
		this.AddChild(this.bkgd);
		this.AddChild(this.stars);
		this.AddChild(this.treesBack);
		this.AddChild(this.treesFront);
		this.AddChild(this.playState);
		this.AddChild(this.hud);
		this.AddChild(this.mainMenuState);
		
		// add the fader
		this.transRect.alpha = 1.0f;
		this.AddChild(this.transRect);
		
		this.firstTime = false;
		
		// start music
		FSoundManager.PlayMusic("JingleMoose", 0.3f, true);
	}

	// this is where the magic happens.
	// note how everything's time driven and not dependent on the frame rate.
	public void Update(float dt)
	{
		// check whether screen is being touched
		bool screenTouched = false;
		
		// iPhone touches
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			for(int i = 0; i < Input.touches.Length; i++)
			{
				if(Input.touches[i].phase == TouchPhase.Began)
				{
					screenTouched = true;
				}
			}
		}
		// mouse clicks
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				screenTouched = true;
			}
		}

		// state machine for the game
		if (this.currentState == "play")
		{
			// do the play state updating
			this.playState.Update(dt);
			
			// is the game in play mode?
			if (this.playState.mode == "play")
			{
				// if the main menu is alive, make it transparent over time
				if (this.mainMenuState.isAlive == true)
				{
					this.mainMenuState.alpha -= MainMenuState.FADE_SPEED * dt;
					if (this.mainMenuState.alpha <= 0.0f)
					{
						this.mainMenuState.alpha = 0.0f;
						this.mainMenuState.isAlive = false;
						this.RemoveChild(this.mainMenuState);
					}
				}
				
				// pan the camera right when the moose's running
				this.playState.x = this.playState.x + -1.0f*this.playState.moose.vel.x*dt;
				
				// keep background on the ground once we're falling
				if (this.playState.y > 0.0f) this.playState.y = 0.0f;
			}
			
			// do screen shaking if hit by obstacle
			if (this.playState.isShaking == true)
			{
				this.playState.shakeTime += dt;
				if (this.playState.shakeTime >= this.playState.maxShakeTime)
				{
					this.playState.isShaking = false;
					this.playState.y = 0.0f;
				}
				else
				{
					if ((int)(this.playState.shakeTime/0.04f)%2 == 0)
						this.playState.y = this.playState.shakePower;
					else
						this.playState.y = -this.playState.shakePower;
				}
			}
			
			// update background scrolling layers
			// trees
			this.treesFront.x = this.playState.x*0.8f;
			this.treesFront.y = this.playState.y*0.8f;
			this.treesFront.Update(dt, 0.0f);
			this.treesBack.x = this.playState.x*0.5f;
			this.treesBack.y = this.playState.y*0.5f;
			this.treesBack.Update(dt, 0.0f);
			this.stars.x = this.playState.x*0.1f;
			this.stars.y = this.playState.y*0.1f;
			this.stars.Update(dt, 0.0f);
			
			// update the hud
			this.hud.update(Mathf.RoundToInt(this.playState.scoreDistRun), this.playState.scoreCandyCanes, this.playState.scorePresents, this.playState.scoreSnowmen, this.playState.mode);
			
			// check when the game should end
			if (this.playState.mode == "endGameover")
			{
				this.currentState = "gameover";
				
				this.gameover.reset(Mathf.RoundToInt(this.playState.scoreDistRun), this.playState.scoreCandyCanes, this.playState.scorePresents, this.playState.scoreSnowmen);
				this.AddChild(this.gameover);
				
				// update progress stats
				Progress.gamesPlayed++;
				Progress.pointsAccumulated = Progress.pointsAccumulated + this.gameover.totalScore;
				Progress.totalCandyCanesCollected = Progress.totalCandyCanesCollected + this.playState.scoreCandyCanes;
				Progress.totalSnowmenJumpedOn = Progress.totalSnowmenJumpedOn + this.playState.scoreSnowmen;
				if (this.playState.scorePresents > Progress.mostPresents)
					Progress.mostPresents = this.playState.scorePresents;
				if (this.playState.scoreDistRun > Progress.farthestDistance)
					Progress.farthestDistance = Mathf.RoundToInt(this.playState.scoreDistRun);
				PlayerPrefs.SetInt("gamesPlayed", Progress.gamesPlayed);
				PlayerPrefs.SetInt("pointsAccumulated", Progress.pointsAccumulated);
				PlayerPrefs.SetInt("totalCandyCanesCollected", Progress.totalCandyCanesCollected);
				PlayerPrefs.SetInt("totalSnowmenJumpedOn", Progress.totalSnowmenJumpedOn);
				PlayerPrefs.SetInt("mostPresents", Progress.mostPresents);
				PlayerPrefs.SetInt("farthestDistance", Progress.farthestDistance);
				PlayerPrefs.Save();
				
				// update game center scores
				GameManager.ReportScore(Progress.bestScore, "jm_bestScore");
				GameManager.ReportScore(Progress.pointsAccumulated, "jm_pointsAccumulated");
				GameManager.ReportScore(Progress.totalCandyCanesCollected, "jm_totalCandyCanesCollected");
				GameManager.ReportScore(Progress.totalSnowmenJumpedOn, "jm_totalSnowmenJumpedOn");
				GameManager.ReportScore(Progress.gamesPlayed, "jm_gamesPlayed");
				GameManager.ReportScore(Progress.farthestDistance, "jm_farthestDistance");
				GameManager.ReportScore(Progress.mostPresents, "jm_mostPresents");
				
				// stop music (not sounds)
				FSoundManager.StopMusic();
				
				FSoundManager.PlaySound("Gameover", 0.5f);
			}
		}
		else if (this.currentState == "fadeIn")
		{
			this.transRect.alpha -= GameManager.FADE_SPEED * dt;
			if (this.transRect.alpha <= 0)
			{
				this.transRect.alpha = 0.0f;
				this.RemoveChild(this.transRect);
				this.currentState = "play";
				
				// see if the user needs to see the how to play image
				if (Progress.sawHowToPlay == false)
				{
					this.currentState = "howToPlay";
					this.htp.isVisible = false;
					this.AddChild(this.htp);
				}
			}
		}
		else if (this.currentState == "fadeOut")
		{
			this.transRect.alpha += GameManager.FADE_SPEED * dt;
			if (this.transRect.alpha >= 1)
			{
				this.transRect.alpha = 1.0f;
				this.reset();
			}
		}
		// transition between the play state and the gameover state
		else if (this.currentState == "gameover")
		{
			// grow the gameover state into view
			if (this.gameover.scaleY < 1.0f)
			{
				this.gameover.scaleY += GameManager.FADE_SPEED * dt;
				this.gameover.y = Futile.screen.halfHeight*(1.0f-this.gameover.scaleY);
				
				// when fully grown, clamp the scale
				if (this.gameover.scaleY >= 1.0f)
				{
					this.gameover.scaleY = 1.0f;
					this.gameover.y = 0.0f;
				}
			}
		}
		else if (this.currentState == "stats")
		{
			if (this.stats.behavior == "fadeIn")
			{
				// fade the stats screen into view
				this.stats.alpha += GameManager.FADE_SPEED * dt;
				if (this.stats.alpha >= 1.0f)
				{
					this.stats.alpha = 1.0f;
					this.stats.behavior = "wait";
				}
			}
			else if (this.stats.behavior == "fadeOut")
			{
				// fade the stats screen out of view
				this.stats.alpha -= GameManager.FADE_SPEED * dt;
				if (this.stats.alpha <= 0.0f)
				{
					this.stats.alpha = 0.0f;
					this.currentState = "gameover";
				}
			}
			else if (this.stats.behavior == "wait")
			{
				// check if someone touching the screen
				if (screenTouched == true)
				{
					this.stats.behavior = "fadeOut";
				}
			}
		}
		else if (this.currentState == "howToPlay")
		{
			// check if someone has touched the screen (actually only check on mouse down which will have to do)
			if (screenTouched == true)
			{
				if (this.htp.isVisible == false)
				{
					this.htp.isVisible = true;
				}
				else
				{
					this.RemoveChild(this.htp);
					this.currentState = "play";
					Progress.sawHowToPlay = true;
					PlayerPrefs.SetInt("sawHowToPlay", 1);
					PlayerPrefs.Save();
					this.playState.startPlaying();
				}
			}
		}
	}
	
	// handle the play again button
	public void HandlePlayAgain(FButton btn)
	{
		if (this.currentState == "gameover")
		{
			this.transRect.alpha = 0.0f;
			this.AddChild(this.transRect);
			this.currentState = "fadeOut";
		}
	}
	
	// handle the stats button
	public void HandleStats(FButton btn)
	{
		if (this.currentState == "gameover")
		{
			this.currentState = "stats";
			this.stats.reset();
			this.stats.alpha = 0.0f;
			this.AddChild(this.stats);
		}
	}
	
	// handle the game center button
	public void HandleGameCenter(FButton btn)
	{
		if (this.currentState == "gameover")
		{
			Application.OpenURL("gamecenter:");
		}
	}
	
	// handle when twitter button is pressed
	public void HandleTwitter(FButton btn)
	{
		if (this.currentState == "gameover")
		{
			string message = "http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("I scored " + this.gameover.totalScore + " points in #JingleMoose and helped support @WinterCharity! http://www.studio.example/p/jingle-moose.html")
				+ "&amp;lang=" + WWW.EscapeURL("en");
			Application.OpenURL(message);
		}
	}
	
	// handle pause when pause button pressed
	public void HandlePause(FButton btn)
	{
		if (this.currentState == "play")
		{
			this.currentState = "pause";
			this.AddChild(this.pauseMenu);
		}
	}
	
	// resume current game when clicked
	public void HandleResume(FButton btn)
	{
		if (this.currentState == "pause")
		{
			this.currentState = "play";
			this.RemoveChild(this.pauseMenu);
		}
	}
	
	// start over when start over is pressed
	public void HandleStartOver(FButton btn)
	{
		if (this.currentState == "pause")
		{
			this.transRect.alpha = 0.0f;
			this.AddChild(this.transRect);
			this.currentState = "fadeOut";
		}
	}
	
	// authenticates on game center
	void ProcessAuthentication (bool success) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			if (success) {
				Debug.Log ("Authenticated, checking achievements");
			}
			else
				Debug.Log ("Failed to authenticate Game Center, argh!");
			useGameCenter = true;
		}
	}
	
	// reports a score to GameCenter
	public static void ReportScore (long score, string leaderboardID) {
		if (useGameCenter == true)
		{
			Debug.Log ("Reporting score " + score + " on leaderboard " + leaderboardID);
			Social.ReportScore(score, leaderboardID, success => {
				Debug.Log(success ? "Reported score successfully" : "Failed to report score, argh!");
			});
		}
	}
	
	// changes the scale of this game (and all of its subcomponents)
	public void setScale(float w, float h)
	{
		this.scaleX = w;
		this.scaleY = h;
		this.playState.gmScaleX = w;
		this.playState.gmScaleY = h;
	}
	
	// load the game resources
	public void loadResources()
	{
		Futile.atlasManager.LoadAtlas("Atlases/gameTextures");
		Futile.atlasManager.LoadFont("verdana", "verdana", "Atlases/verdana", 0.0f, 0.0f);
		Futile.atlasManager.LoadFont("verdanaSmall", "verdanaSmall", "Atlases/verdanaSmall", 0.0f, 0.0f);
		Futile.atlasManager.LoadFont("verdana60", "verdana60", "Atlases/verdana60", 0.0f, 0.0f);
		
		Futile.atlasManager.LoadAtlas("Atlases/gameTextures2");
	}
	
	// unload the game resources
	public void unloadResources()
    {
		Futile.atlasManager.UnloadAtlas("Atlases/gameTextures");
		Futile.atlasManager.UnloadAtlas("Atlases/gameTextures2");
    }
}
