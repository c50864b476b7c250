/*
 * Pause overlay: a dimming full-screen sprite with resume and start-over buttons stacked around
 * the screen center.
 */
using UnityEngine;

public class PauseMenu : FContainer
{
	public FSprite bkgd;

	public FButton resumeBtn;
	public FButton startOverBtn;

	public PauseMenu () {
		bkgd = new FSprite("overlay");
		bkgd.width = Futile.screen.width;
		bkgd.height = Futile.screen.height;
		bkgd.alpha = 0.8f;
		bkgd.x = bkgd.width/2;
		bkgd.y = bkgd.height/2;
		AddChild(bkgd);

		resumeBtn = new FButton("resumeBtn");
		resumeBtn.x = Futile.screen.halfWidth;
		// Offsetting each button by half its hit height plus 20 leaves a 40-unit gap between them,
		// e.g. halfHeight 384 and height 60 give 434 here and 334 below.
		resumeBtn.y = Futile.screen.halfHeight + resumeBtn.hitRect.height/2 + 20f;
		AddChild(resumeBtn);

		startOverBtn = new FButton("startOverBtn");
		startOverBtn.x = Futile.screen.halfWidth;
		startOverBtn.y = Futile.screen.halfHeight - startOverBtn.hitRect.height/2 - 20f;
		AddChild(startOverBtn);

	}
}
