/*
 * A translucent full-screen stats overlay. Fixed captions sit on the left and the matching values
 * on the right, with a title above and a return prompt below. reset must run before each showing:
 * it makes the container fully transparent, sets behavior to "fadeIn" and rebuilds the value
 * column from Progress.
 */
using System;

public class StatsState : FContainer
{
	public FSprite bkgd;

	public string behavior;

	public FLabel leftSide;

	public FLabel rightSide;

	public FLabel top;

	public FLabel bottom;

	public StatsState()
	{
		this.bkgd = new FSprite("overlay");
		this.bkgd.x = Futile.screen.halfWidth;
		this.bkgd.y = Futile.screen.halfHeight;
		this.bkgd.width = Futile.screen.width;
		this.bkgd.height = Futile.screen.height;
		this.bkgd.alpha = 0.9f;
		this.AddChild(this.bkgd);
		// Captions are separated by blank lines so each lines up with one value in rightSide. Both
		// columns share anchorY 0 and the same y, so their bottom edges align.
		this.leftSide = new FLabel("verdana", "Best Score\n\nPoints Accumulated\n\nFarthest Distance\n\nMost Presents\n\nGames Played");
		this.leftSide.alignment = FLabelAlignment.Left;
		this.leftSide.anchorY = 0f;
		// The two columns sit 220 units either side of the screen centre, left-aligned and
		// right-aligned, framing a 440-unit block.
		this.leftSide.x = Futile.screen.halfWidth - 220f;
		this.leftSide.y = Futile.screen.halfHeight - 100f;
		this.AddChild(this.leftSide);
		this.rightSide = new FLabel("verdana", string.Empty);
		this.rightSide.alignment = FLabelAlignment.Right;
		this.rightSide.anchorY = 0f;
		this.rightSide.x = Futile.screen.halfWidth + 220f;
		this.rightSide.y = Futile.screen.halfHeight - 100f;
		this.AddChild(this.rightSide);
		this.top = new FLabel("verdana60", "Stats");
		this.top.alignment = FLabelAlignment.Center;
		this.top.anchorY = 0f;
		this.top.x = Futile.screen.halfWidth;
		this.top.y = Futile.screen.height - 100f;
		this.AddChild(this.top);
		this.bottom = new FLabel("verdana", "~ touch to return ~");
		this.bottom.alignment = FLabelAlignment.Center;
		this.bottom.anchorY = 0f;
		this.bottom.x = Futile.screen.halfWidth;
		this.bottom.y = 100f;
		this.AddChild(this.bottom);
	}

	public void reset()
	{
		// The container starts at alpha 0, so the "fadeIn" behavior starts from invisible.
		this.alpha = 0f;
		this.behavior = "fadeIn";
		// The order and "\n\n" separators must match the captions in leftSide, or the values drift
		// out of line with their labels.
		this.rightSide.text = Progress.bestScore.ToString() + "\n\n" + Progress.pointsAccumulated.ToString() + "\n\n" + Progress.farthestDistance.ToString() + "\n\n" + Progress.mostPresents.ToString() + "\n\n" + Progress.gamesPlayed.ToString();
	}
}
