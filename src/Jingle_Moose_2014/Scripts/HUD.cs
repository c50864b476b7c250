/*
 * The in-play heads-up bar: a top strip with four right-aligned counters and a pause button.
 * GameManager calls update every play frame with the current counts and play mode, and the mode
 * decides whether pause is offered.
 */
using UnityEngine;

public class HUD : FContainer
{
	// fading
	public static float FADE_SPEED = 1.0f;
	
	// the top of the screen
	public FSprite topBar;
	
	// score text
	private FLabel textDist;
	private FLabel textCandyCanes;
	private FLabel textPresents;
	private FLabel textSnowmen;
	
	// pause button
	public FButton pauseBtn;
	
	public HUD()
	{
		// topbar
		this.topBar = new FSprite("topBar");
		
		// text labels
		this.textDist = new FLabel("verdana", "");
		this.textCandyCanes = new FLabel("verdana", "");
		this.textPresents = new FLabel("verdana", "");
		this.textSnowmen = new FLabel("verdana", "");
		
		// pause button
		this.pauseBtn = new FButton("pauseBtn");
		
		this.reset();
	}
	
	public void reset()
	{
		// topbar
		this.topBar.x = this.topBar.width/2;
		// Pins the bar to the top-left corner: x is half its width, and y is half its height below
		// the screen top.
		this.topBar.y = Futile.screen.height - this.topBar.height/2;
		
		// distance
		this.textDist.text = "0";
		// The counters end at x 148, 312, 476 and 640, spaced 164 units apart. Because they are
		// right-aligned, longer numbers grow leftward, and each sits 14 units below the bar's
		// centre line.
		this.textDist.x = 148;
		this.textDist.y = this.topBar.y - 14;
		this.textDist.anchorY = 0.0f;
		this.textDist.alignment = FLabelAlignment.Right;
		
		// candy canes
		this.textCandyCanes.text = "0";
		this.textCandyCanes.x = 312;
		this.textCandyCanes.y = this.topBar.y - 14;
		this.textCandyCanes.anchorY = 0.0f;
		this.textCandyCanes.alignment = FLabelAlignment.Right;
		
		// presents
		this.textPresents.text = "0";
		this.textPresents.x = 476;
		this.textPresents.y = this.topBar.y - 14;
		this.textPresents.anchorY = 0.0f;
		this.textPresents.alignment = FLabelAlignment.Right;
		
		// snowmen
		this.textSnowmen.text = "0";
		this.textSnowmen.x = 640;
		this.textSnowmen.y = this.topBar.y - 14;
		this.textSnowmen.anchorY = 0.0f;
		this.textSnowmen.alignment = FLabelAlignment.Right;
		
		// pause button
		this.pauseBtn.x = Futile.screen.width - 18;
		// The pause button is centred vertically on the bar and sits 18 units in from the right
		// screen edge.
		this.pauseBtn.y = this.topBar.y;
		
		this.AddChild(this.topBar);
		this.AddChild(this.textDist);
		this.AddChild(this.textCandyCanes);
		this.AddChild(this.textPresents);
		this.AddChild(this.textSnowmen);
		this.AddChild(this.pauseBtn);
		
		// Pause starts hidden, and only update can reveal it, once the mode is not one of the
		// excluded ones.
		this.pauseBtn.isVisible = false;
	}
	
	public void update(int dist, int ccs, int presents, int snowmen, string mode)
	{
		// update the text
		this.textDist.text = dist.ToString();
		this.textCandyCanes.text = ccs.ToString();
		this.textPresents.text = presents.ToString();
		this.textSnowmen.text = snowmen.ToString();
		
		// Pause is hidden while a round starts and after the game ends, which blocks GameManager's
		// pause handler from opening the menu then.
		if (mode == "roundStart" || mode == "gameover" || mode == "endGameover")
		{
			this.pauseBtn.isVisible = false;
		}
		else
		{
			this.pauseBtn.isVisible = true;
		}
	}
}
