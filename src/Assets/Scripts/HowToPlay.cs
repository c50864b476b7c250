/*
 * Builds a how-to-play screen as one container: a dimming full-screen overlay with an instructions
 * list, a backstory paragraph, a heading and a start prompt laid over it, all placed once in the
 * constructor.
 */
using UnityEngine;

public class HowToPlay : FContainer
{
	
	public FSprite bkgd;
	public FLabel text1;
	public FLabel text2;
	public FLabel top;
	public FLabel bottom;
	
	public HowToPlay ()
	{
		bkgd = new FSprite("overlay");
		bkgd.width = Futile.screen.width;
		bkgd.height = Futile.screen.height;
		bkgd.alpha = 0.9f;

		// Sized to the screen and placed at half its size, the centered overlay covers the screen
		// exactly; added first, it draws beneath the labels.
		bkgd.x = bkgd.width/2f;
		bkgd.y = bkgd.height/2f;
		AddChild(bkgd);

		text1 = new FLabel("verdana", "- Touch the screen to jump\n\n- Tap chimneys to deliver presents\n\n- Collect candy canes\n\n- Don't run into anything that isn't made of sugar");
		text1.alignment = FLabelAlignment.Left;
		// With anchorY 0, y is the label's bottom edge, so the multi-line text grows upward from
		// halfHeight - 190.
		text1.anchorY = 0;
		text1.x = Futile.screen.halfWidth - 280;
		text1.y = Futile.screen.halfHeight - 190;
		AddChild(text1);

		text2 = new FLabel("verdana", "Santa and his reindeer got food poisoning from eating\n10-year-old Christmas cookies, so it's up to Santa's\ntrusty pet moose to deliver the presents! Moose can't\nfly, but this one can jump!");
		text2.alignment = FLabelAlignment.Left;
		text2.anchorY = 0;
		text2.x = Futile.screen.halfWidth - 320;
		text2.y = Futile.screen.halfHeight + 65;
		AddChild(text2);

		top = new FLabel("verdana60", "How to Play");
		top.alignment = FLabelAlignment.Center;
		top.anchorY = 0;
		top.x = Futile.screen.halfWidth;
		top.y = Futile.screen.height - 100;
		AddChild(top);

		bottom = new FLabel("verdana", "~ touch to start playing! ~");
		bottom.alignment = FLabelAlignment.Center;
		bottom.anchorY = 0;
		bottom.x = Futile.screen.halfWidth;
		bottom.y = 20f;
		AddChild(bottom);
	}
}
