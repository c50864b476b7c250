/*
 * A house sprite built from one of three colour sets, each cut into left, middle and right pieces.
 * reset chooses the set and piece and sizes a 240 by 375 hit box in local, centre-origin
 * coordinates, placing it by piece.
 */
using UnityEngine;

public class House : FSprite
{
	public FAtlasElement[] elems;
	public FAtlasElement[] elems2;
	public FAtlasElement[] elems3;
	public int houseType; // 0 left, 1 middle, 2 right
	public bool isAlive;
	
	public Rect hitBox;
	
	/// <summary>
	/// All nine atlas elements are looked up once here, so later resets only swap the element.
	/// </summary>
	public House(int ht, int ct) : base("house1_middle")
	{
		FAtlasManager am = Futile.atlasManager;
		
		this.hitBox = new Rect();
		
		this.elems = new FAtlasElement[3];
		this.elems[0] = am.GetElementWithName("house1_left");
		this.elems[1] = am.GetElementWithName("house1_middle");
		this.elems[2] = am.GetElementWithName("house1_right");
		
		this.elems2 = new FAtlasElement[3];
		this.elems2[0] = am.GetElementWithName("house2_left");
		this.elems2[1] = am.GetElementWithName("house2_middle");
		this.elems2[2] = am.GetElementWithName("house2_right");
		
		this.elems3 = new FAtlasElement[3];
		this.elems3[0] = am.GetElementWithName("house3_left");
		this.elems3[1] = am.GetElementWithName("house3_middle");
		this.elems3[2] = am.GetElementWithName("house3_right");
		
		this.reset(ht, ct);
	}
	
	public void reset(int ht, int ct)
	{
		this.houseType = ht;
		this.isAlive = true;
		
		// ct 0 for the first color, 1 for the second, etc.
		if (ct == 0)
		{
			this.element = this.elems[ht];
		}
		else if (ct == 1)
		{
			this.element = this.elems2[ht];
		}
		else
		{
			// Any ct other than 0 or 1 picks the third set. ht indexes within the set, so it must
			// be 0 to 2.
			this.element = this.elems3[ht];
		}
		
		if (this.houseType == 0)
		{
			this.hitBox.width = 240.0f;
			this.hitBox.height = 375.0f;
			// The left piece's box is flush with its right edge. For a sprite 300 wide, x = 150 -
			// 240 = -90, so the box spans -90 to 150.
			this.hitBox.x = this.width/2.0f - this.hitBox.width;
			this.hitBox.y = -0.5f*this.hitBox.height;
		}
		else if (this.houseType == 2)
		{
			this.hitBox.width = 240.0f;
			this.hitBox.height = 375.0f;
			// The right piece's box is flush with its left edge, so both end pieces' boxes hug the
			// side that meets the middle.
			this.hitBox.x = -this.width/2.0f;
			this.hitBox.y = -0.5f*this.hitBox.height;
		}
		else
		{
			this.hitBox.width = 240.0f;
			this.hitBox.height = 375.0f;
			this.hitBox.x = -0.5f*this.hitBox.width;
			// The middle piece's box is centred on the sprite's origin.
			this.hitBox.y = -0.5f*this.hitBox.height;
		}
	}
	
	/// <summary>
	/// Update is empty; the house has no per-frame behaviour.
	/// </summary>
	public void Update()
	{
	}
}
