/*
 * Builds the end-of-run score sheet: rows of count, multiplier and product for distance, candy
 * canes, presents and snowmen, plus a total, the best score and four buttons. reset() fills the
 * rows from one run's counts and computes totalScore with the static multipliers. It stores any
 * new best in Progress and PlayerPrefs and collapses scaleY to 0. GameManager then grows scaleY
 * back to 1, reads totalScore for the lifetime stats and the share text, and listens to the
 * buttons' release signals.
 */
using System;
using UnityEngine;

public class Gameover : FContainer
{
	/// <summary>
	/// These are points per unit of each stat. They are shown in the middle column and used for
	/// both the row products and totalScore.
	/// </summary>
	static public int distMult = 1;
	static public int ccMult = 2;
	static public int presMult = 10;
	static public int snowMult = 5;
	
	/// <summary>
	/// Set only by reset. GameManager adds it to the accumulated points and puts it in the share
	/// message.
	/// </summary>
	public int totalScore;
	
	public FSprite bkgd;
	public FSprite congrats;
	
	public FLabel textDist1;
	public FLabel textDist2;
	public FLabel textDist3;
	
	public FLabel textCC1;
	public FLabel textCC2;
	public FLabel textCC3;
	
	public FLabel textPres1;
	public FLabel textPres2;
	public FLabel textPres3;
	
	public FLabel textSnow1;
	public FLabel textSnow2;
	public FLabel textSnow3;
	
	public FLabel textTotal;
	public FLabel textBest;
	
	public FButton playAgainBtn;
	public FButton statsBtn;
	
	public FButton twitterBtn;
	public FButton gameCenterBtn;
	
	public Gameover()
	{
		this.bkgd = new FSprite("gameover");
		this.bkgd.x = Futile.screen.halfWidth;
		this.bkgd.y = Futile.screen.halfHeight;
		this.AddChild(this.bkgd);
		
		this.playAgainBtn = new FButton("playAgainBtn");
		this.playAgainBtn.x = Futile.screen.halfWidth;
		// Buttons sit along the bottom. The y value puts each button's lower edge 20 units above
		// the container's origin.
		this.playAgainBtn.y = this.playAgainBtn.hitRect.height/2 + 20;
		this.AddChild(this.playAgainBtn);
		
		this.statsBtn = new FButton("statsBtn");
		// Placed to the right of play-again, leaving a 30-unit gap between the two hit rectangles.
		this.statsBtn.x = this.playAgainBtn.x + this.playAgainBtn.hitRect.width/2 + 30 + this.statsBtn.hitRect.width/2;
		this.statsBtn.y = this.statsBtn.hitRect.height/2 + 20;
		this.AddChild(this.statsBtn);
		
		this.gameCenterBtn = new FButton("gameCenterBtn_Big");
		// Uses the same offset as the stats button, mirrored to the left side of play-again.
		this.gameCenterBtn.x = this.playAgainBtn.x - this.playAgainBtn.hitRect.width/2 - 30 - this.statsBtn.hitRect.width/2;
		this.gameCenterBtn.y = this.gameCenterBtn.hitRect.height/2 + 20;
		this.AddChild(this.gameCenterBtn);
		
		this.twitterBtn = new FButton("twitterBtn_Big");
		this.twitterBtn.x = this.gameCenterBtn.x;
		// Stacked above the Game Center button with a 30-unit gap, sharing its x.
		this.twitterBtn.y = this.gameCenterBtn.y + this.gameCenterBtn.hitRect.height/2 + 30 + this.twitterBtn.hitRect.height/2;
		this.AddChild(this.twitterBtn);
		
		this.congrats = new FSprite("newBest");
		// The new-best badge sits 20 units to the right of the twitter button, level with it.
		this.congrats.x = this.twitterBtn.x + this.twitterBtn.hitRect.width/2 + 20 + this.congrats.width/2;
		this.congrats.y = this.twitterBtn.y;
		this.AddChild(this.congrats);
		
		// distance stats
		this.textDist1 = new FLabel("verdana", "999999");
		// Each stat row has three columns. The count is right-aligned ending at halfWidth+50, the
		// multiplier is left-aligned from +133, and the product is right-aligned ending at +355.
		// With anchorY at 0, y marks the bottom of the text. The 9s are only sizing text until
		// reset writes real values.
		this.textDist1.alignment = FLabelAlignment.Right;
		this.textDist1.anchorY = 0.0f;
		this.textDist1.x = Futile.screen.halfWidth + 50;
		this.textDist1.y = 469;
		this.AddChild(this.textDist1);
		
		this.textDist2 = new FLabel("verdana", Gameover.distMult.ToString());
		this.textDist2.alignment = FLabelAlignment.Left;
		this.textDist2.anchorY = 0.0f;
		this.textDist2.x = Futile.screen.halfWidth + 133;
		this.textDist2.y = 469;
		this.AddChild(this.textDist2);
		
		this.textDist3 = new FLabel("verdana", "9999999");
		this.textDist3.alignment = FLabelAlignment.Right;
		this.textDist3.anchorY = 0.0f;
		this.textDist3.x = Futile.screen.halfWidth + 355;
		this.textDist3.y = 469;
		this.AddChild(this.textDist3);
		
		// candy cane stats
		this.textCC1 = new FLabel("verdana", "999999");
		this.textCC1.alignment = FLabelAlignment.Right;
		this.textCC1.anchorY = 0.0f;
		this.textCC1.x = Futile.screen.halfWidth + 50;
		// Rows step down by roughly 55 units: 469, 415, 360, 305.
		this.textCC1.y = 415;
		this.AddChild(this.textCC1);
		
		this.textCC2 = new FLabel("verdana", Gameover.ccMult.ToString());
		this.textCC2.alignment = FLabelAlignment.Left;
		this.textCC2.anchorY = 0.0f;
		this.textCC2.x = Futile.screen.halfWidth + 133;
		this.textCC2.y = 415;
		this.AddChild(this.textCC2);
		
		this.textCC3 = new FLabel("verdana", "9999999");
		this.textCC3.alignment = FLabelAlignment.Right;
		this.textCC3.anchorY = 0.0f;
		this.textCC3.x = Futile.screen.halfWidth + 355;
		this.textCC3.y = 415;
		this.AddChild(this.textCC3);
		
		// presents stats
		this.textPres1 = new FLabel("verdana", "999999");
		this.textPres1.alignment = FLabelAlignment.Right;
		this.textPres1.anchorY = 0.0f;
		this.textPres1.x = Futile.screen.halfWidth + 50;
		this.textPres1.y = 360;
		this.AddChild(this.textPres1);
		
		this.textPres2 = new FLabel("verdana", Gameover.presMult.ToString());
		this.textPres2.alignment = FLabelAlignment.Left;
		this.textPres2.anchorY = 0.0f;
		this.textPres2.x = Futile.screen.halfWidth + 133;
		this.textPres2.y = 360;
		this.AddChild(this.textPres2);
		
		this.textPres3 = new FLabel("verdana", "9999999");
		this.textPres3.alignment = FLabelAlignment.Right;
		this.textPres3.anchorY = 0.0f;
		this.textPres3.x = Futile.screen.halfWidth + 355;
		this.textPres3.y = 360;
		this.AddChild(this.textPres3);
		
		// snowmen stats
		this.textSnow1 = new FLabel("verdana", "999999");
		this.textSnow1.alignment = FLabelAlignment.Right;
		this.textSnow1.anchorY = 0.0f;
		this.textSnow1.x = Futile.screen.halfWidth + 50;
		this.textSnow1.y = 305;
		this.AddChild(this.textSnow1);
		
		this.textSnow2 = new FLabel("verdana", Gameover.snowMult.ToString());
		this.textSnow2.alignment = FLabelAlignment.Left;
		this.textSnow2.anchorY = 0.0f;
		this.textSnow2.x = Futile.screen.halfWidth + 133;
		this.textSnow2.y = 305;
		this.AddChild(this.textSnow2);
		
		this.textSnow3 = new FLabel("verdana", "9999999");
		this.textSnow3.alignment = FLabelAlignment.Right;
		this.textSnow3.anchorY = 0.0f;
		this.textSnow3.x = Futile.screen.halfWidth + 355;
		this.textSnow3.y = 305;
		this.AddChild(this.textSnow3);
		
		// total score
		this.textTotal = new FLabel("verdana60", "99999999");
		this.textTotal.alignment = FLabelAlignment.Right;
		this.textTotal.anchorY = 0.0f;
		this.textTotal.x = Futile.screen.halfWidth + 355;
		// The total uses the larger verdana60 font and ends at the same right edge as the product
		// column.
		this.textTotal.y = 208;
		this.AddChild(this.textTotal);
		
		// best score
		this.textBest = new FLabel("verdana", "99999999");
		this.textBest.alignment = FLabelAlignment.Right;
		this.textBest.anchorY = 0.0f;
		// The best score ends 30 units left of the total's edge.
		this.textBest.x = Futile.screen.halfWidth + 355 - 30;
		this.textBest.y = 171;
		this.AddChild(this.textBest);
	}
	
	public void reset(int dist, int cc, int pres, int snow)
	{
		// A scaleY of 0 hides the sheet. GameManager then grows it in over successive updates and
		// moves y so the growth stays centred vertically.
		this.scaleY = 0.0f;
		this.textDist1.text = dist.ToString();
		this.textCC1.text = cc.ToString();
		this.textPres1.text = pres.ToString();
		this.textSnow1.text = snow.ToString();

		this.textDist3.text = (dist*Gameover.distMult).ToString();
		this.textCC3.text = (cc*Gameover.ccMult).ToString();
		this.textPres3.text = (pres*Gameover.presMult).ToString();
		this.textSnow3.text = (snow*Gameover.snowMult).ToString();
		
		// For example, dist 120, cc 3, pres 2 and snow 1 give 120 + 6 + 20 + 5 = 151.
		this.totalScore = dist*Gameover.distMult + cc*Gameover.ccMult + pres*Gameover.presMult + snow*Gameover.snowMult;
		this.textTotal.text = this.totalScore.ToString();
		
		// The comparison is strict, so matching the old best neither saves anything nor shows the
		// badge.
		if (this.totalScore > Progress.bestScore)
		{
			Progress.bestScore = this.totalScore;
			
			PlayerPrefs.SetInt("bestScore", Progress.bestScore);
			PlayerPrefs.Save();
			
			// congrats visible
			this.congrats.isVisible = true;
		}
		else
		{
			// congrats not visible
			this.congrats.isVisible = false;
		}
		// This is written after the possible update, so a new best displays the current run's
		// total.
		this.textBest.text = Progress.bestScore.ToString();
		
		// show game center if possible
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// The Game Center button is shown only on the iPhone player and is hidden on every
			// other platform.
			this.gameCenterBtn.isVisible = true;
		}
		else
		{
			this.gameCenterBtn.isVisible = false;
		}
	}
}
