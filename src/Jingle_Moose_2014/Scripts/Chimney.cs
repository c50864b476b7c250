/*
 * A chimney sprite that, once animate() is called, stretches horizontally and then eases back over
 * a short time driven by update(dt); reset() restores the idle defaults.
 */
using UnityEngine;

public class Chimney : FSprite
{
	public bool isAlive;
	
	// animating
	public bool isAnimating;
	public float maxAnimTime;
	public float timePassed;
	public float maxScaleX;
	
	public Chimney() : base("chimney")
	{
		this.reset();
	}
	
	public void reset()
	{
		this.isAlive = true;
		this.isAnimating = false;
		this.maxAnimTime = 0.25f;
		this.timePassed = 0.0f;
		this.maxScaleX = 0.2f;
		
		this.scaleX = 1.0f;
	}
	
	public void update(float dt)
	{
		if (this.isAnimating)
		{
			this.timePassed += dt;
			
			// scale grows in the first half, then shrinks in second half
			if (this.timePassed < this.maxAnimTime/2.0f)
			{
				this.scaleX = 1.0f + (this.maxScaleX)*(this.timePassed/(this.maxAnimTime/2.0f));
			}
			else
			{
				// With the defaults of 0.25s and 0.2, scaleX is 1.1 at 0.0625s, peaks at 1.2 at
				// 0.125s, and falls back toward 1.0 by 0.25s.
				this.scaleX = 1.0f + (this.maxScaleX)*((this.maxAnimTime - this.timePassed)/(this.maxAnimTime/2.0f));
			}
			
			// Snapping to exactly 1.0 matters because a large final dt pushes the else formula
			// below 1, which would leave the sprite narrower than normal.
			if (this.timePassed >= this.maxAnimTime)
			{
				this.isAnimating = false;
				this.scaleX = 1.0f;
			}
		}
	}
	
	public void animate()
	{
		this.scaleX = 1.0f;
		this.isAnimating = true;
		this.timePassed = 0.0f;
	}
}
