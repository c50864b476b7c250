/*
 * A candy cane pickup sprite that holds a collision radius, a speed boost value and a hit box
 * inset from its edges.
 */
using UnityEngine;

public class CandyCane : FSprite
{
	public bool isAlive;
	
	public int radius;
	public float speedBoost;
	public Rect hitBox;
	public CandyCane() : base("candycane")
	{
		radius = 36;
		speedBoost = 400.0f;
		
		hitBox = new Rect();
		// The box insets 38 from each side, 40 from the bottom and 44 from the top, measured from
		// the sprite's centred origin.
		hitBox.width = this.width-38-38;
		hitBox.height = this.height-40-44;
		hitBox.x = -this.width/2 + 38.0f;
		hitBox.y = -this.height/2 + 40.0f;
		
		this.reset();
	}
	
	public void reset()
	{
		this.isAlive = true;
	}
}
