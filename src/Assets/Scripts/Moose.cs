/*
 * Player sprite holding jump and run physics state, which swaps its atlas image based on the
 * string behavior: "stand", "run", "jump" or "gameover". The constructor loads the run frames and
 * the jump frame, then calls reset. reset restores defaults and derives the hitbox from the sprite
 * size. Update moves the sprite only in "gameover"; in other states it only changes the image.
 */
using UnityEngine;

public class Moose : FSprite
{
	public static float INIT_JUMP_POWER = 1500f;
	public static float INIT_MAX_VEL_X = 500F;

	public Vector2 vel;
	public float timePassed, secsPerFrame;
	public FAtlasElement[] runAnim;
	public FAtlasElement jumpElem;
	public int currentFrame;
	public string behavior;
	public float jumpPower;
	public bool beganWithTouch;
	public int radius;
	public bool isDropping;
	public float endVelY;
	public int runFrameCount;
	public Vector2 accel; //default (500f, 6000f)
	public float maxVelX;
	public bool beginningOfJump;
	public float lowGravityMultiplier;
	public bool isOnGround;
	public Rect hitBox;
	public bool isBouncing;
	public float timeSinceBounce;
	public float maxBounceTime;

	public Moose() : base("moose_run1")
	{
		vel = new Vector2(0f,0f);

		accel = new Vector2(500f, 6000f);
		radius = 90;
		runFrameCount = 8;
		maxVelX = 0f;

		this.hitBox = new Rect();
		
		FAtlasManager atlasManager = Futile.atlasManager;
		//load in sprites for animation
		runAnim = new FAtlasElement[runFrameCount];
		for (int i = 1; i <= runFrameCount; i++) {
			// Names moose_run1 to moose_run8 fill indices 0 to 7.
			runAnim[i-1] = atlasManager.GetElementWithName("moose_run" + i);
		}
		jumpElem = atlasManager.GetElementWithName("moose_jump1");
		
		// Must follow loading, since reset reads runAnim[0].
		reset();
	}
	
	public void reset()
	{
		lowGravityMultiplier = 0.4f;

		maxVelX = INIT_MAX_VEL_X;

		vel.x = 0f;
		vel.y = 0f;

		timePassed = 0;
		secsPerFrame = 0.03f;
		
		behavior = "stand";
		isDropping = false;
		
		jumpPower = INIT_JUMP_POWER;
		beganWithTouch = false;
		
		//bring back to init settings
		currentFrame = 0;
		this.element = runAnim[currentFrame];
		
		beginningOfJump = false;
		isOnGround = true;

		this.rotation = 0f;

		isBouncing = false;
		timeSinceBounce = 0f;
		maxBounceTime = 0.2f;

		//define hitbox
		hitBox.width = width - 34f - 5f;
		// Hitbox is centre-relative, inset 34 left, 5 right, 6 bottom and 64 top; a 200x150 sprite
		// gives x=-66, y=-69, width 161, height 80.
		hitBox.height = height - 6f - 64f;
		hitBox.x = -width/2 + 34f;
		hitBox.y = -height/2 + 6f;
	}
	
	public void Update(float dt, bool isTouched = false)
	{
		if(behavior == "stand")
		{
			currentFrame = 0;
			this.element = runAnim[currentFrame];
		}
		else if(behavior == "run")
		{
			timePassed+= dt;
			// Leftover time is dropped on reset to 0, so a frame advances at most once per call.
			if(timePassed >= secsPerFrame)
			{
				if(currentFrame == runFrameCount-1)
				{
					currentFrame=0;
				}
				else
				{
					currentFrame++;
				}
				timePassed = 0;
			}
			this.element = runAnim[currentFrame];
		}
		else if(behavior == "jump"){
			this.element = jumpElem;
		}
		else if(behavior == "gameover") {
			this.rotation += -(180f * dt);
			this.x += vel.x * dt;
			// Starting from gameover's 1700, vel.y turns negative after about 0.28 s.
			vel.y -= (6000f) * dt;
			this.y += vel.y * dt;
			this.element = jumpElem;
		}
		
	}

	public void jump()
	{
		behavior = "jump";
		// Uses the static constant, not the jumpPower field.
		vel.y = INIT_JUMP_POWER;
		beginningOfJump = true;
		isOnGround = false;
		FSoundManager.PlaySound("jump", 1.0f);
	}

	public void bounceOnSnowman()
	{
		behavior = "jump";
		vel.y = INIT_JUMP_POWER;
		beginningOfJump = true;
		isOnGround = false;
		// Differs from jump only in the bounce timer flags and the sound.
		isBouncing = true;
		timeSinceBounce = 0f;
		FSoundManager.PlaySound("jumpOnSnowman", 1.0f);
	}

	public void gameover() {
		vel.x = -200f;
		vel.y = 1700f;
		this.element = jumpElem;
		behavior = "gameover";
	}
	

}
