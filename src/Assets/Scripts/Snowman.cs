/*
 * A snowman sprite that stays alive until it is struck. Being hit by the player swaps in a
 * headless image. Hitting the player launches it into a spinning arc, and it dies once it drops
 * below the screen. reset restores the live state and launch velocity so the same instance can be
 * reused.
 */
using UnityEngine;

public class Snowman : FSprite
{
	public bool isAlive;

	public bool isDying;

	public bool isFlying;

	public Rect hitBox;

	public FAtlasElement liveElem;

	public FAtlasElement deadElem;

	public Vector2 vel;

	public Snowman() : base("snowman")
	{
		FAtlasManager atlasManager = Futile.atlasManager;
		this.liveElem = atlasManager.GetElementWithName("snowman");
		this.deadElem = atlasManager.GetElementWithName("snowman_headless");
		this.hitBox = new Rect();
		// The hitbox trims 54 units on the left, 56 on the right and 6 at top and bottom, in local
		// coordinates around the sprite's centre.
		this.hitBox.width = this.width - 54f - 56f;
		this.hitBox.height = this.height - 6f - 6f;
		this.hitBox.x = -this.width / 2f + 54f;
		this.hitBox.y = -this.height / 2f + 6f;
		this.reset();
	}

	public void reset()
	{
		this.rotation = 0f;
		this.isAlive = true;
		this.isDying = false;
		this.isFlying = false;
		this.element = this.liveElem;
		this.vel.x = 1000f;
		this.vel.y = 2000f;
	}

	public void update(float dt)
	{
		if (this.isAlive && this.isFlying)
		{
			// Movement happens only while alive and flying, so a dying snowman that was never
			// launched stays still.
			this.rotation += 180f * dt;
			this.x += this.vel.x * dt;
			// Gravity of 6000 per second squared stops the 2000 upward launch after about a third
			// of a second.
			this.vel.y -= 6000f * dt;
			this.y += this.vel.y * dt;
			// The snowman dies once its top edge falls below y = 0.
			if (this.y + this.height / 2f < 0f)
			{
				this.isAlive = false;
			}
		}
	}

	public void hitPlayer()
	{
		this.isFlying = true;
	}

	public void hitByPlayer()
	{
		this.isDying = true;
		this.element = this.deadElem;
	}
}
