/*
 * A one-shot animation sprite that plays either the five collect frames or the five snow frames,
 * one every 0.03 seconds, and then clears isAlive. Its owner can then drop it or reuse it through
 * reset, which picks the type and rewinds to frame 0.
 */
using UnityEngine;

public class Effect: FSprite
{
	public bool isAlive;
	
	public float secsPerFrame;
	
	public float timePassed;
	
	public int currentFrame;
	
	public FAtlasElement[] snowAnim;
	public FAtlasElement[] collectAnim;
	
	public string effectType;
	
	public Effect(string et) : base("effect_collect1")
	{
		FAtlasManager am = Futile.atlasManager;
		
		this.snowAnim = new FAtlasElement[5];
		// The loop counts from 1 to 5 because the atlas names are numbered from 1, while the array
		// index starts at 0.
		for (int i=1; i<=this.snowAnim.Length; i++)
		{
			this.snowAnim[i-1] = am.GetElementWithName("effect_snow"+i);
		}
		
		this.collectAnim = new FAtlasElement[5];
		for (int i=1; i<=this.collectAnim.Length; i++)
		{
			this.collectAnim[i-1] = am.GetElementWithName("effect_collect"+i);
		}
		
		this.reset(et);
	}
	
	public void reset(string et)
	{
		this.effectType = et;
		
		this.isAlive = true;
		
		this.secsPerFrame = 0.03f;
		
		this.timePassed = 0.0f;
		this.currentFrame = 0;
		
		// Any effect type other than collect or snow leaves the current element unchanged.
		if (this.effectType == "collect")
		{
			this.element = collectAnim[this.currentFrame];
		}
		else if (this.effectType == "snow")
		{
			this.element = snowAnim[this.currentFrame];
		}
	}
	
	public void update(float dt)
	{
		if (this.isAlive)
		{
			this.timePassed += dt;
			
			// Each call advances at most one frame, and timePassed restarts from zero, which drops
			// any excess time. So a five-frame effect lasts at least about 0.15 seconds, whatever
			// the frame rate.
			if (this.timePassed >= this.secsPerFrame)
			{
				this.currentFrame++;
				
				if (this.effectType == "collect")
				{
					if (this.currentFrame < this.collectAnim.Length)
					{
						this.element = this.collectAnim[this.currentFrame];
					}
					else
					{
						this.isAlive = false;
					}
				}
				else if (this.effectType == "snow")
				{
					if (this.currentFrame < this.snowAnim.Length)
					{
						this.element = this.snowAnim[this.currentFrame];
					}
					else
					{
						this.isAlive = false;
					}
				}
				
				this.timePassed = 0.0f;
			}
		}
	}
}
