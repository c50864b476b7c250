/*
 * Main menu screen with a title sprite and a touch-to-begin prompt; reset restores full opacity,
 * sets isAlive and re-places both sprites.
 */
using UnityEngine;

public class MainMenuState : FContainer
{
	public static float FADE_SPEED = 1f;
	FSprite title;
	FSprite ttb; //touch to begin sprite

	public bool isAlive;
	
	public MainMenuState()
	{
		title = new FSprite("title");
		ttb = new FSprite("touchToBegin");
		reset();
	}

	public void reset(bool firstTime = true) {
		this.alpha = 1f;
		isAlive = true;
		title.x = Futile.screen.width/2;
		// The title sits at 60% of screen height, e.g. 460.8 on a 768-high screen.
		title.y = Futile.screen.height*0.6f;
		AddChild(title);	
		
		ttb.x = Futile.screen.width/2;
		ttb.y = Futile.screen.height*0.25f;
		AddChild(ttb);
		
	}
		
	public void update(float dt)
	{
		
	}
}
