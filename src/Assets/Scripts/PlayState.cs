/*
 * Runs one round of an endless runner in which a moose moves rightward through this container
 * while houses, chimneys, snowmen, candy canes, presents and effects are spawned ahead of it in
 * waves and retired once they pass the left screen edge. Update dispatches on the mode string:
 * "roundStart" waits for a tap, "play" runs input, moose physics, candy cane pickup and the world
 * update, and "gameover" lets the moose fall away. Each object kind lives in a pooled list where
 * the isAlive flag marks an entry for reuse, and every spawn method reuses the first dead entry or
 * appends a new one. Off-screen tests add this.x to object positions, so the container's own x
 * acts as the camera scroll, and nextWaveX is the shared cursor where the next wave piece is
 * placed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PlayState : FContainer
{
    /// <summary>
    /// Drives Update's dispatch: "fadeIn", "roundStart", "play", "gameover", "pause" and "fadeOut"
    /// have branches, while "endGameover", set once the moose has fallen away, has none, so Update
    /// then does nothing.
    /// </summary>
    public string mode;
    public bool isShaking;
    /// <summary>
    /// Written only by reset and shake: shake sets maxShakeTime to minShakeTime times the magnitude
    /// and restarts shakeTime at zero.
    /// </summary>
    public float shakeTime, maxShakeTime, minShakeTime;
    public float shakePower, minShakePower;
    public string doNext;
    public string message;
    public bool isFinished;
    public float transitionFadeTime, maxTransitionFadeTime;

    /// <summary>
    /// Height where moose feet and house bottoms rest, derived from the ground strip in reset.
    /// </summary>
    public float groundY;
    public Moose moose;
    public float nextCandyCaneY;
    /// <summary>
    /// Cached from a throwaway CandyCane in the constructor so wave layout can size rows before any
    /// pooled cane exists.
    /// </summary>
    public float candyCaneWidth;
    public float candyCaneHeight;
    /// <summary>
    /// Candy cane pool; entries are never removed from the list, only marked dead and detached.
    /// </summary>
    public List<CandyCane> ccs;

    private ScrollImgs ground;

    private FSprite transRect;

    public int currentHeight, bestHeight;

    public int ccsCollected;

    private List<House> houses;
    private List<Chimney> chimneys;
    private List<Present> presents;
    private List<Effect> effects;
    private List<Snowman> snowmen;
    /// <summary>
    /// Container-space x where the next wave piece goes; spawnHouse and the wave builders advance
    /// it, and updateEffects starts a new wave once it comes within the screen width.
    /// </summary>
    public float nextWaveX;
    /// <summary>
    /// Recomputed every input frame: true only on the frame a press begins below the top 32 pixel
    /// strip and away from any chimney, and only that tap makes the moose jump or starts the round.
    /// </summary>
    public bool isTouched;
    /// <summary>
    /// True for as long as any touch or left mouse press continues, wherever it is; it stretches
    /// the early part of a jump.
    /// </summary>
    public bool isTouchHeld;

    /// <summary>
    /// Distance score, one point per 40 units run; it also raises the moose's top speed.
    /// </summary>
    public float scoreDistRun;

    public int scoreCandyCanes;
    public int scorePresents;
    public int scoreSnowmen;
    /// <summary>
    /// Scale from container units to screen pixels, used when comparing input positions against
    /// chimney bounds; 1 means they match.
    /// </summary>
    public float gmScaleX, gmScaleY;

    /// <summary>
    /// Builds the pools and long-lived objects once, then defers all per-round state to reset so a
    /// replay goes through the same path.
    /// </summary>
    public PlayState()
    {
        // Created only to read its size; it is never added to the pool or the display.
        CandyCane cc = new CandyCane();
        candyCaneWidth = cc.width;
        candyCaneHeight = cc.height;

        gmScaleX = 1.0f;
        gmScaleY = 1.0f;

        moose = new Moose();

        ground = new ScrollImgs("ground");
        ccs = new List<CandyCane>();
        houses = new List<House>();
        chimneys = new List<Chimney>();
        presents = new List<Present>();
        effects = new List<Effect>();
        snowmen = new List<Snowman>();

        reset();
    }

    public void reset()
    {
        FSoundManager.StopMusic();

        // Detaches every child at once; the loops below still mark each pooled object dead so
        // spawn methods will reuse them.
        this.RemoveAllChildren();

        this.mode = "roundStart";
        this.isShaking = false;
        this.shakeTime = 0f;
        this.maxShakeTime = 0f;
        this.minShakeTime = 0.15f;
        this.shakePower = 0f;
        this.minShakePower = 2f;
        this.doNext = string.Empty;
        this.isFinished = false;

        this.message = string.Empty;

        this.currentHeight = 0;
        this.bestHeight = 0;

        // For example, with the ground container at y 0 and its 63 unit tall image, groundY is
        // 31.5 + 10 = 41.5.
        this.groundY = ground.y + ground.imgHeight / 2 + 10;
        // No wave spawns until scrolling brings x 2400 within the screen width, which leaves an
        // empty opening stretch.
        this.nextWaveX = 2400f;

        this.scoreDistRun = 0.0f;
        this.scoreCandyCanes = 0;
        this.scorePresents = 0;
        this.scoreSnowmen = 0;

        this.moose.reset();
        // The moose starts at 15% of the screen width with its feet on groundY.
        this.moose.x = Futile.screen.width * 0.15f;
        this.moose.y = this.groundY + this.moose.height / 2;

        for (int i = 0; i < this.houses.Count; i++)
        {
            this.houses[i].isAlive = false;
            this.RemoveChild(this.houses[i]);
        }
        for (int i = 0; i < this.chimneys.Count; i++)
        {
            this.chimneys[i].isAlive = false;
            this.RemoveChild(this.chimneys[i]);
        }
        for (int i = 0; i < this.presents.Count; i++)
        {
            this.presents[i].isAlive = false;
            this.RemoveChild(this.presents[i]);
        }
        for (int i = 0; i < this.effects.Count; i++)
        {
            this.effects[i].isAlive = false;
            this.RemoveChild(this.effects[i]);
        }
        for (int i = 0; i < this.snowmen.Count; i++)
        {
            this.snowmen[i].isAlive = false;
            this.RemoveChild(this.snowmen[i]);
        }

        for (int i = 0; i < this.ccs.Count; i++)
        {
            this.ccs[i].isAlive = false;
            this.RemoveChild(this.ccs[i]);
        }

        // The ground is refilled and re-added after RemoveAllChildren, and the moose is added
        // after it; updateSortDisplay then fixes the stacking of everything.
        this.ground.reset();
        this.AddChild(ground);

        this.AddChild(this.moose);
        updateSortDisplay(0);
    }

    public void Update(float dt)
    {
        // Only "play" runs updateMoose, so the tap that ends "roundStart" does not also make the
        // moose jump; "pause" runs nothing and freezes the round.
        if (this.mode == "fadeIn")
        {
            updateFadeIn(dt);
            updateEffects(dt);
        }
        else if (this.mode == "roundStart")
        {
            // Input is read before updateRoundStart so a fresh tap switches to "play" in the same
            // frame.
            updateInput(dt);
            updateRoundStart(dt);
            updateEffects(dt);
            updateSortDisplay(dt);
        }
        else if (this.mode == "play")
        {
            // Input comes first so isTouched is current when updateMoose reads it; collision
            // checks happen inside updateMoose, updateCandyCanes and updateEffects.
            updateInput(dt);
            updateMoose(dt);
            updateCandyCanes(dt);
            updateEffects(dt);
            updateCollisions(dt);
            updateSortDisplay(dt);
        }
        else if (this.mode == "gameover")
        {
            updateGameover(dt);
            updateEffects(dt);
        }
        else if (this.mode == "pause") { }
        else if (this.mode == "fadeOut")
        {
            updateFadeOut(dt);
            updateEffects(dt);
        }
    }

    private void updateFadeIn(float dt) { }

    private void updateFadeOut(float dt) { }

    private void updateRoundStart(float dt)
    {
        if (this.isTouched)
        {
            startPlaying();
        }
    }

    private void updateInput(float dt)
    {
        // Both flags are cleared every frame, so a tap registers for a single frame only.
        this.isTouched = false;
        this.isTouchHeld = false;
        // Mobile builds read only the first touch; other platforms read the left mouse button.
        if (UnityEngine.Application.platform == RuntimePlatform.Android ||
                UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (UnityEngine.Input.touches.Length > 0)
            {
                if (UnityEngine.Input.touches[0].phase == TouchPhase.Began)
                {
                    // Unity screen y grows upward from the bottom, so this ignores presses in the
                    // top 32 pixels.
                    if (UnityEngine.Input.touches[0].position.y < UnityEngine.Screen.height - 32)
                    {
                        bool wasTouchInChimney = false;
                        // Each live chimney's bounds are grown by 20 units on every side, shifted
                        // by the container offset and scaled to screen pixels; for example a
                        // chimney at x 1000, 40 wide, with this.x at -700 and scale 1 accepts x
                        // from 260 to 340. The first hit ends the loop.
                        for (int i = 0; i < this.chimneys.Count && !wasTouchInChimney; i++)
                        {
                            if (this.chimneys[i].isAlive)
                            {
                                if (UnityEngine.Input.touches[0].position.x >= (this.x + chimneys[i].x - chimneys[i].width / 2 - 20) * this.gmScaleX
                                    && UnityEngine.Input.touches[0].position.x <= (this.x + chimneys[i].x + chimneys[i].width / 2 + 20) * this.gmScaleX
                                    && UnityEngine.Input.touches[0].position.y >= (this.y + chimneys[i].y - chimneys[i].height / 2 - 20) * this.gmScaleY
                                    && UnityEngine.Input.touches[0].position.y <= (this.y + chimneys[i].y + chimneys[i].height / 2 + 20) * this.gmScaleY)
                                {
                                    wasTouchInChimney = true;
                                    // The present flies from the moose's centre to the top centre
                                    // of chimney i; the index lets the landing animate that
                                    // chimney.
                                    this.spawnPresent(new Vector2(this.moose.x, this.moose.y),
                                        new Vector2(this.chimneys[i].x, this.chimneys[i].y + this.chimneys[i].height / 2),
                                        i);
                                    FSoundManager.PlaySound("throwPresent");
                                }
                            }
                        }
                        // A press on a chimney is used up by the throw and does not count as a
                        // jump tap.
                        if (!wasTouchInChimney)
                        {
                            this.isTouched = true;
                        }
                    }
                }
                // Set for any touch at all, including ones in the top strip or on a chimney.
                this.isTouchHeld = true;
            }
        }
        else
        {
            if (UnityEngine.Input.GetMouseButtonDown(0))
            {
                if (UnityEngine.Input.mousePosition.y < UnityEngine.Screen.height - 32)
                {
                    bool wasTouchInChimney = false;
                    for (int i = 0; i < this.chimneys.Count && !wasTouchInChimney; i++)
                    {
                        if (this.chimneys[i].isAlive)
                        {
                            if (UnityEngine.Input.mousePosition.x >= (this.x + chimneys[i].x - chimneys[i].width / 2 - 20) * this.gmScaleX
                                && UnityEngine.Input.mousePosition.x <= (this.x + chimneys[i].x + chimneys[i].width / 2 + 20) * this.gmScaleX
                                && UnityEngine.Input.mousePosition.y >= (this.y + chimneys[i].y - chimneys[i].height / 2 - 20) * this.gmScaleY
                                && UnityEngine.Input.mousePosition.y <= (this.y + chimneys[i].y + chimneys[i].height / 2 + 20) * this.gmScaleY)
                            {
                                wasTouchInChimney = true;
                                this.spawnPresent(new Vector2(this.moose.x, this.moose.y),
                                    new Vector2(this.chimneys[i].x, this.chimneys[i].y + this.chimneys[i].height / 2),
                                    i);
                                FSoundManager.PlaySound("throwPresent");
                            }
                        }
                    }
                    if (!wasTouchInChimney)
                    {
                        this.isTouched = true;
                    }
                }
            }
            if (UnityEngine.Input.GetMouseButton(0))
            {
                this.isTouchHeld = true;
            }
        }
    }

    private void updateMoose(float dt)
    {
        // Jumps only start from the ground or a roof, where isOnGround is set.
        if (this.isTouched && this.moose.isOnGround)
        {
            this.moose.jump();
        }

        // Horizontal speed builds up under accel.x and is capped at maxVelX.
        this.moose.vel.x += this.moose.accel.x * dt;
        if (this.moose.vel.x > this.moose.maxVelX)
        {
            this.moose.vel.x = this.moose.maxVelX;
        }
        this.moose.x += this.moose.vel.x * dt;

        scoreDistRun += this.moose.vel.x * dt / 40;
        // The cap rises by 25 for every 100 distance points; for example at scoreDistRun 200 it is
        // INIT_MAX_VEL_X + 50.
        this.moose.maxVelX = Moose.INIT_MAX_VEL_X + 25 * (scoreDistRun / 100);

        // update moose jump
        if (this.moose.isBouncing)
        {
            this.moose.timeSinceBounce += dt;
            if (this.moose.timeSinceBounce > this.moose.maxBounceTime)
            {
                this.moose.isBouncing = false;
            }
            else if (isTouched)
            {
                this.moose.beginningOfJump = true;
                this.moose.isBouncing = false;
            }
        }
        // Variable jump height: while the jump is fresh, the press is held and the moose still
        // rises, gravity is scaled by lowGravityMultiplier. Releasing or starting to fall clears
        // the flag, so the lighter gravity cannot come back mid-air.
        if (this.moose.beginningOfJump && isTouchHeld && this.moose.vel.y > 0.0f)
        {
            this.moose.vel.y -= this.moose.lowGravityMultiplier * this.moose.accel.y * dt;
        }
        else
        {
            this.moose.beginningOfJump = false;
            this.moose.vel.y -= this.moose.accel.y * dt;
        }
        this.moose.y += this.moose.vel.y * dt;
        // The ground clamp puts the feet back on groundY and zeroes vertical speed.
        if (this.moose.y - this.moose.height / 2 < groundY)
        {
            this.moose.y = groundY + this.moose.height / 2;
            this.moose.behavior = "run";
            this.moose.isOnGround = true;
            this.moose.vel.y = 0;
        }

        // check for collisions on top of houses
        for (int i = 0; i < this.houses.Count; i++)
        {
            if (this.houses[i].isAlive)
            {
                if (moose.x + moose.hitBox.x + moose.hitBox.width > houses[i].x + houses[i].hitBox.x
                 && moose.x + moose.hitBox.x < houses[i].x + houses[i].hitBox.x + houses[i].hitBox.width
                 && moose.y - moose.height / 2 < houses[i].y + houses[i].height / 2 - 30)
                {
                    // A type 0 house, the first of a roof wave, ends the round if the feet are
                    // more than 80 units under its top, which is a hit against its side. For
                    // example, with a top at 300, feet at 240 land on the roof at 270, while feet
                    // at 210 trigger gameover.
                    if (houses[i].houseType == 0 && moose.y - moose.height / 2 < houses[i].y + houses[i].height / 2 - 80)
                    {
                        this.startGameover();
                    }
                    else
                    {
                        // Any other roof contact snaps the feet onto the roof line and stops the
                        // fall.
                        this.moose.y = houses[i].y + houses[i].height / 2 - 30 + this.moose.height / 2;
                        this.moose.isOnGround = true;
                        this.moose.vel.y = 0;
                    }
                }
            }
        }

        if (this.moose.isOnGround)
        {
            // should animate moose
            if (this.moose.vel.x > 0.0f)
            {
                this.moose.timePassed += dt;
                // Run frames advance once every secsPerFrame seconds and wrap from runFrameCount -
                // 1 back to 0; a stopped moose shows the first frame, and the jump image is shown
                // whenever it is off the ground.
                if (this.moose.timePassed >= this.moose.secsPerFrame)
                {
                    if (this.moose.currentFrame == this.moose.runFrameCount - 1)
                    {
                        this.moose.currentFrame = 0;
                    }
                    else
                    {
                        this.moose.currentFrame++;
                    }
                    this.moose.timePassed = 0;
                }
                moose.element = this.moose.runAnim[this.moose.currentFrame];
            }
            else
            {
                moose.element = this.moose.runAnim[0];
            }
        }
        else
        {
            moose.element = this.moose.jumpElem;
        }

    }

    private void updateCandyCanes(float dt)
    {
        for (int i = 0; i < this.ccs.Count; i++)
        {
            if (this.ccs[i].isAlive)
            {
                // check player collision
                Rect mooseHitBox = new Rect(this.moose.x + this.moose.hitBox.x,
                                                this.moose.y + this.moose.hitBox.y,
                                                this.moose.hitBox.width,
                                                this.moose.hitBox.height);
                Rect ccHitBox = new Rect(this.ccs[i].x + this.ccs[i].hitBox.x,
                                            this.ccs[i].y + this.ccs[i].hitBox.y,
                                            this.ccs[i].hitBox.width,
                                            this.ccs[i].hitBox.height);
                if (mooseHitBox.Overlaps(ccHitBox))
                {
                    // A collected cane is detached and marked dead right away so spawnCandyCane
                    // can reuse it; it then leaves an effect and adds to the count.
                    this.RemoveChild(this.ccs[i]);
                    this.ccs[i].isAlive = false;
                    this.spawnEffect(this.ccs[i].x, this.ccs[i].y, "collect");
                    scoreCandyCanes++;
                    FSoundManager.PlaySound("collectCandyCane");
                }
                else
                {
                    // Uncollected canes are retired once their right edge passes the left screen
                    // edge.
                    if (this.x + this.ccs[i].x + this.ccs[i].width / 2 < 0)
                    {
                        this.RemoveChild(this.ccs[i]);
                        this.ccs[i].isAlive = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Advances the whole world, not only effects: ground scroll, house culling, wave spawning,
    /// present flight, chimneys, snowman contact and effect ticks. Every mode except "pause" calls
    /// it, so the world keeps animating after gameover.
    /// </summary>
    private void updateEffects(float dt)
    {
        // The container offset is passed so the ground strip can cull and add tiles relative to
        // the screen.
        this.ground.Update(dt, this.x);

        for (int i = 0; i < this.houses.Count; i++)
        {
            if (this.houses[i].isAlive)
            {
                if (this.x + houses[i].x + houses[i].width / 2 < 0)
                {
                    this.RemoveChild(this.houses[i]);
                    this.houses[i].isAlive = false;
                }
            }
        }

        // The cursor reaching the visible area triggers the next wave, which moves nextWaveX on
        // past the right edge.
        if (this.x + this.nextWaveX < Futile.screen.width)
        {
            spawnWave();
        }

        for (int i = 0; i < this.presents.Count; i++)
        {
            if (this.presents[i].isAlive)
            {
                // Presents fly in a straight line at SPEED along the angle set when they were
                // thrown.
                this.presents[i].x += Present.SPEED * Mathf.Cos(this.presents[i].theta) * dt;
                this.presents[i].y += Present.SPEED * Mathf.Sin(this.presents[i].theta) * dt;

                // Landing is tested on x alone, so it relies on the chimney lying to the right of
                // the thrower.
                if (this.presents[i].x > this.presents[i].endPos.x)
                {
                    this.presents[i].isAlive = false;
                    this.RemoveChild(this.presents[i]);

                    this.spawnEffect(this.presents[i].endPos.x, this.presents[i].endPos.y, "collect");

                    // The stored index stays in range because chimney entries are never removed
                    // from the list.
                    this.chimneys[this.presents[i].chimneyIndex].animate();

                    this.scorePresents++;

                    shake(2.0f);

                    FSoundManager.PlaySound("chimney");
                }
            }
        }
        for (int i = 0; i < this.chimneys.Count; i++)
        {
            if (this.chimneys[i].isAlive)
            {
                this.chimneys[i].update(dt);

                // A chimney is retired when its centre passes half its width beyond the left edge.
                if (this.x + this.chimneys[i].x < -this.chimneys[i].width / 2)
                {
                    this.chimneys[i].isAlive = false;
                    this.RemoveChild(this.chimneys[i]);
                }
            }
        }

        for (int i = 0; i < this.snowmen.Count; i++)
        {
            if (this.snowmen[i].isAlive)
            {
                // Dying or flying snowmen are skipped in collision checks but still updated below.
                if (!this.snowmen[i].isDying && !this.snowmen[i].isFlying)
                {
                    // check player collision
                    Rect mooseHitBox = new Rect(this.moose.x + this.moose.hitBox.x,
                                                    this.moose.y + this.moose.hitBox.y,
                                                    this.moose.hitBox.width,
                                                    this.moose.hitBox.height);
                    Rect snowmanHitBox = new Rect(this.snowmen[i].x + this.snowmen[i].hitBox.x,
                                                this.snowmen[i].y + this.snowmen[i].hitBox.y,
                                                this.snowmen[i].hitBox.width,
                                                this.snowmen[i].hitBox.height);
                    if (mooseHitBox.Overlaps(snowmanHitBox))
                    {
                        // The moose's centre is compared with the top of the snowman's hitbox:
                        // below it is a side hit that ends the round, above it is a stomp. For
                        // example, with a hitbox top at 180, a centre at 170 is gameover and 190
                        // is a bounce.
                        if (this.moose.y < snowmanHitBox.y + snowmanHitBox.height)
                        {
                            this.startGameover();
                            this.snowmen[i].hitPlayer();
                            this.spawnEffect(this.snowmen[i].x, this.snowmen[i].y, "snow");
                        }
                        else
                        {
                            this.snowmen[i].hitByPlayer();
                            this.moose.bounceOnSnowman();
                            this.spawnEffect(this.snowmen[i].x, this.snowmen[i].y, "snow");
                            this.scoreSnowmen++;
                            shake(2.0f);
                        }
                    }
                }

                // The update runs after the collision check, so a hit reaction starts in the same
                // frame.
                this.snowmen[i].update(dt);

                if (this.x + this.snowmen[i].x < -this.snowmen[i].width / 2)
                {
                    this.snowmen[i].isAlive = false;
                }

                // Detaches snowmen that were culled above or that cleared isAlive in their own
                // update.
                if (!this.snowmen[i].isAlive)
                {
                    this.RemoveChild(this.snowmen[i]);
                }
            }
        }

        for (int i = 0; i < this.effects.Count; i++)
        {
            if (this.effects[i].isAlive)
            {
                // An effect may clear its own isAlive during update when it finishes, and is then
                // detached.
                this.effects[i].update(dt);
                if (!this.effects[i].isAlive)
                {
                    this.RemoveChild(this.effects[i]);
                }
            }
        }
    }

    private void updateCollisions(float dt)
    {

    }

    /// <summary>
    /// Each MoveToBack sends its node to the back, so later calls end up further back. The result,
    /// from back to front, is ground, chimneys, houses, presents, snowmen, moose and effects; candy
    /// canes are not moved and stay wherever AddChild put them.
    /// </summary>
    private void updateSortDisplay(float dt)
    {
        for (int i = 0; i < this.effects.Count; i++)
        {
            this.effects[i].MoveToBack();
        }
        this.moose.MoveToBack();
        for (int i = 0; i < this.snowmen.Count; i++)
        {
            this.snowmen[i].MoveToBack();
        }
        for (int i = 0; i < this.presents.Count; i++)
        {
            this.presents[i].MoveToBack();
        }
        for (int i = 0; i < this.houses.Count; i++)
        {
            this.houses[i].MoveToBack();
        }
        for (int i = 0; i < this.chimneys.Count; i++)
        {
            this.chimneys[i].MoveToBack();
        }
        this.ground.MoveToBack();
    }

    private void updateGameover(float dt)
    {
        // The moose's own update drives the falling animation; once its whole height is below the
        // screen bottom it is detached and the mode leaves the ones Update handles.
        this.moose.Update(dt, false);
        if (this.moose.y + this.moose.height < 0)
        {
            this.RemoveChild(moose);
            this.mode = "endGameover";
        }
    }

    private void startGameover()
    {
        this.mode = "gameover";
        this.moose.gameover();
        // Magnitude 3 gives maxShakeTime 0.45 s and shakePower 6.
        shake(3.0f);
        FSoundManager.PlaySound("hitObject");
    }

    private void HandlePause(FButton btn)
    {
        pauseGame();
    }

    private void pauseGame()
    {
    }

    private void HandleResume(FButton btn)
    {
    }

    private void HandleMainMenu(FButton btn)
    {
    }

    private void shake(float magnitude, bool bossShake = false)
    {
        // magnitude must be >= 1
        this.isShaking = true;

        // For example, magnitude 2 gives a 0.3 s shake with power 4.
        this.shakeTime = 0f;
        this.maxShakeTime = minShakeTime * magnitude;

        this.shakePower = minShakePower * magnitude;
    }

    public void startPlaying()
    {
        this.mode = "play";
        // Starts the round by switching the mode and putting the moose into its run behavior.
        this.moose.behavior = "run";
    }

    public void spawnCandyCane(float xPos, float yPos)
    {
        // The first dead cane is reused; the pool grows only when every cane is alive.
        int idx = -1;
        for (int i = 0; i < this.ccs.Count && idx < 0; i++)
        {
            if (!this.ccs[i].isAlive)
            {
                idx = i;
            }
        }
        if (idx >= 0)
        {
            this.ccs[idx].reset();
            // xPos is the cane's left edge, because sprites are positioned by their centre.
            this.ccs[idx].x = xPos + this.ccs[idx].width / 2;
            this.ccs[idx].y = yPos;
            this.AddChild(this.ccs[idx]);
        }
        else
        {
            CandyCane cc = new CandyCane();
            cc.x = xPos + cc.width / 2;
            cc.y = yPos;
            this.AddChild(cc);
            this.ccs.Add(cc);
        }
    }

    public void spawnCandyCaneWave()
    {
        int ccsPerRow = 0;
        float ccRowY = 0.0f;
        float ccSpacing = 0.0f;

        // Integer Random.Range excludes its maximum, so there are three wave types and rows of 10
        // to 24 canes.
        int waveType = UnityEngine.Random.Range(0, 3);
        if (waveType == 0) // single line
        {
            ccsPerRow = UnityEngine.Random.Range(10, 25);
            // The row height keeps a whole cane between groundY and the top of the screen.
            ccRowY = UnityEngine.Random.Range(groundY + this.candyCaneHeight / 2, Futile.screen.height - this.candyCaneHeight / 2);
            // Spacing is between half a cane width and a full one, so neighbouring canes overlap.
            ccSpacing = UnityEngine.Random.Range(this.candyCaneWidth / 2, this.candyCaneWidth);

            for (int i = 0; i < ccsPerRow; i++)
            {
                spawnCandyCane(this.nextWaveX, ccRowY);
                this.nextWaveX += ccSpacing;
            }
        }
        else if (waveType == 1) // double line
        {
            ccsPerRow = UnityEngine.Random.Range(10, 25);
            ccRowY = UnityEngine.Random.Range(groundY + this.candyCaneHeight / 2, Futile.screen.height - this.candyCaneHeight / 2);
            float topRowY = UnityEngine.Random.Range(groundY + this.candyCaneHeight / 2, Futile.screen.height - this.candyCaneHeight / 2);
            // The second row is re-rolled until the two rows are at least one cane height apart.
            while (Mathf.Abs(topRowY - ccRowY) < this.candyCaneHeight)
            {
                topRowY = UnityEngine.Random.Range(groundY + this.candyCaneHeight / 2, Futile.screen.height - this.candyCaneHeight / 2);
            }
            ccSpacing = UnityEngine.Random.Range(this.candyCaneWidth / 2, this.candyCaneWidth);

            for (int i = 0; i < ccsPerRow; i++)
            {
                spawnCandyCane(this.nextWaveX, ccRowY);
                spawnCandyCane(this.nextWaveX, topRowY);
                this.nextWaveX += ccSpacing;
            }
        }
        else if (waveType == 2) // clumps
        {
            // One to three clumps, each 5 to 9 columns by 2 to 3 rows.
            int clumps = UnityEngine.Random.Range(1, 4);
            for (int j = 0; j < clumps; j++)
            {
                int ccsWidth = UnityEngine.Random.Range(5, 10);
                int ccsHeight = UnityEngine.Random.Range(2, 4);

                // The upper bound leaves room for ccsHeight - 1 more full cane heights so the top
                // row stays on screen; rows are actually placed 0.7 heights apart, so there is
                // slack. For example, with 3 rows and 40 unit canes, the top row sits 56 above
                // ccRowY while the bound is lowered by 80.
                ccRowY = UnityEngine.Random.Range(groundY + this.candyCaneHeight / 2,
                    Futile.screen.height - this.candyCaneHeight / 2
                    - this.candyCaneHeight * (ccsHeight - 1)); // bottom y coord of clump

                for (int i = 0; i < ccsWidth; i++)
                {
                    for (int k = 0; k < ccsHeight; k++)
                    {
                        // Odd rows shift right by 0.35 of a cane width, giving a staggered
                        // pattern.
                        this.spawnCandyCane(nextWaveX + ((k % 2 == 0) ? 0 : this.candyCaneWidth * 0.35f),
                            ccRowY + this.candyCaneHeight * 0.7f * k);
                    }
                    nextWaveX += this.candyCaneWidth * 0.7f;
                }
                // A gap of 240 to 960 units follows each clump.
                nextWaveX += 240 * UnityEngine.Random.Range(1, 5);
            }
        }
    }

    public void spawnWave()
    {
        // spawn wave type
        int waveType = UnityEngine.Random.Range(0, 3);
        if (waveType == 0) // roofs 
        {
            // Four to nine houses in one of three colours; the chimney always goes on the last
            // house.
            int nHouses = UnityEngine.Random.Range(4, 10);
            int colorType = UnityEngine.Random.Range(0, 3);

            int chimneyIndex = nHouses - 1;
            // spawn houses and chimney
            int ccPattern = UnityEngine.Random.Range(0, 2);
            // Half of roof waves put a cane at y 500 above every odd house; the rest may put a
            // snowman, with a 1 in 6 chance, on each house from the third up to the one before the
            // chimney house.
            bool arc = (ccPattern == 0) ? true : false;

            for (int i = 0; i < nHouses; i++)
            {
                if (i == chimneyIndex)
                {
                    // Decorations are placed before spawnHouse advances nextWaveX, so they use the
                    // current house's left edge.
                    spawnChimney();
                }
                else if (arc && i % 2 == 1)
                {
                    spawnCandyCane(this.nextWaveX + 120, 500);
                }
                else if (!arc && i >= 2 && i < chimneyIndex)
                {
                    if (UnityEngine.Random.Range(0, 6) == 0)
                    {
                        spawnSnowman(this.nextWaveX, 500 - 10);
                    }
                }
                // The first house is type 0, the last type 2 and the rest type 1; for example, 4
                // houses give types 0, 1, 1, 2.
                if (i == 0)
                {
                    spawnHouse(0, colorType);
                }
                else if (i == nHouses - 1)
                {
                    spawnHouse(2, colorType);
                }
                else
                {
                    spawnHouse(1, colorType);
                }
            }
        }
        else if (waveType == 1)
        {
            spawnCandyCaneWave();
        }
        else if (waveType == 2) // snowmen
        {
            // Two to seven snowmen on the ground at y 150, with either a fixed spacing or a fresh
            // 180 to 720 unit gap after each one.
            int nSnowmen = UnityEngine.Random.Range(2, 8);

            // Cane pattern 0 adds no canes, 1 adds one cane at a random height over each snowman,
            // and 2 adds one row spanning the group.
            int candyCanePattern = UnityEngine.Random.Range(0, 3);

            bool randomSpacing = (UnityEngine.Random.Range(0, 2) == 0) ? true : false;
            float snowmanSpacing = 180 * UnityEngine.Random.Range(1f, 4f);

            float startPos = this.nextWaveX;
            float endPos = this.nextWaveX;

            for (int i = 0; i < nSnowmen; i++)
            {
                spawnSnowman(this.nextWaveX, 150);
                if (candyCanePattern == 1)
                {
                    spawnCandyCane(this.nextWaveX + 30, UnityEngine.Random.Range(320f, 500f));
                }
                if (randomSpacing)
                {
                    nextWaveX += 180 * UnityEngine.Random.Range(1f, 4f);
                }
                else
                {
                    nextWaveX += snowmanSpacing;
                }

                if (i == nSnowmen - 2)
                {
                    // Recorded after the gap that follows the second-to-last snowman, so endPos is
                    // the last snowman's x and the pattern 2 row runs from the first snowman to
                    // the last.
                    endPos = nextWaveX;
                }
            }
            if (candyCanePattern == 2)
            {
                // Mixed int and float arguments select the float overload, so the row can fall
                // anywhere from 320 to just below the screen top.
                float ccRowY = UnityEngine.Random.Range(320, Futile.screen.height - this.candyCaneHeight / 2);
                float ccSpacing = UnityEngine.Random.Range(this.candyCaneWidth, this.candyCaneWidth * 2);

                while (startPos <= endPos)
                {
                    spawnCandyCane(startPos + 30, ccRowY);
                    startPos += ccSpacing;
                }
            }
        }

        // Every wave ends with a gap of 240 to 1680 units.
        nextWaveX += 240 * UnityEngine.Random.Range(1, 8);
    }

    public void spawnHouse(int houseType, int colorType)
    {
        // Pool lookup is the same as in spawnCandyCane.
        int idx = -1;
        for (int i = 0; i < this.houses.Count && idx < 0; i++)
        {
            if (!this.houses[i].isAlive)
            {
                idx = i;
            }
        }
        if (idx >= 0)
        {
            this.houses[idx].reset(houseType, colorType);
            // Left edge at the cursor and bottom on groundY; the cursor then moves by the house
            // width, so consecutive houses sit edge to edge.
            this.houses[idx].x = this.nextWaveX + this.houses[idx].width / 2;
            this.houses[idx].y = this.groundY + this.houses[idx].height / 2;
            this.AddChild(this.houses[idx]);
            this.nextWaveX += houses[idx].width;
        }
        else
        {
            House house = new House(houseType, colorType);
            house.x = this.nextWaveX + house.width / 2;
            house.y = this.groundY + house.height / 2;
            this.AddChild(house);
            this.houses.Add(house);
            this.nextWaveX += house.width;
        }
    }

    public void spawnChimney()
    {
        int idx = -1;
        for (int i = 0; i < this.chimneys.Count && idx < 0; i++)
        {
            if (!this.chimneys[i].isAlive)
            {
                idx = i;
            }
        }
        if (idx >= 0)
        {
            this.chimneys[idx].reset();
            // The chimney sits 120 units right of the cursor at a fixed height of 450 and does not
            // move the cursor, so it stands over the house spawned right after it.
            this.chimneys[idx].x = nextWaveX + 120;
            this.chimneys[idx].y = 450;
            this.AddChild(this.chimneys[idx]);
        }
        else
        {
            Chimney chimney = new Chimney();
            chimney.x = nextWaveX + 120;
            chimney.y = 450;
            this.AddChild(chimney);
            this.chimneys.Add(chimney);
        }
    }

    public void spawnPresent(Vector2 startPos, Vector2 endPos, int chimneyIndex)
    {
        int idx = -1;
        for (int i = 0; i < presents.Count && idx < 0; i++)
        {
            if (!presents[i].isAlive)
            {
                idx = i;
            }
        }
        if (idx >= 0)
        {
            // reset recomputes the flight angle from startPos and endPos; the sprite is then
            // placed at the start.
            presents[idx].reset(startPos, endPos, chimneyIndex);
            presents[idx].x = startPos.x;
            presents[idx].y = startPos.y;
            this.AddChild(presents[idx]);
        }
        else
        {
            Present pres = new Present(startPos, endPos, chimneyIndex);
            pres.x = startPos.x;
            pres.y = startPos.y;
            this.AddChild(pres);
            presents.Add(pres);
        }
    }
    public void spawnEffect(float xPos, float yPos, string et)
    {
        // Reused effects are reset to the requested kind, so one pool serves every effect name.
        int idx = -1;
        for (int i = 0; i < this.effects.Count && idx < 0; i++)
        {
            if (!this.effects[i].isAlive)
            {
                idx = i;
            }
        }
        if (idx >= 0)
        {
            this.effects[idx].reset(et);
            this.effects[idx].x = xPos;
            this.effects[idx].y = yPos;
            this.AddChild(this.effects[idx]);
        }
        else
        {
            Effect effect = new Effect(et);
            effect.x = xPos;
            effect.y = yPos;
            this.AddChild(effect);
            this.effects.Add(effect);
        }
    }
    public void spawnSnowman(float xPos, float yPos)
    {
        int idx = -1;
        for (int i = 0; i < this.snowmen.Count && idx < 0; i++)
        {
            if (!this.snowmen[i].isAlive)
            {
                idx = i;
            }
        }
        if (idx >= 0)
        {
            this.snowmen[idx].reset();
            // As with canes, xPos is the snowman's left edge.
            this.snowmen[idx].x = xPos + this.snowmen[idx].width / 2;
            this.snowmen[idx].y = yPos;
            this.AddChild(this.snowmen[idx]);
        }
        else
        {
            Snowman snowman = new Snowman();
            snowman.x = xPos + snowman.width / 2;
            snowman.y = yPos;
            this.AddChild(snowman);
            this.snowmen.Add(snowman);
        }
    }
    public void loadResources()
    {
        // Loads the two texture atlases and three fonts used by the game.
        Futile.atlasManager.LoadAtlas("Atlases/gameTextures");
        Futile.atlasManager.LoadFont("verdana", "verdana", "Atlases/verdana", 0, 0);
        Futile.atlasManager.LoadFont("verdanaSmall", "verdanaSmall", "Atlases/verdanaSmall", 0, 0);
        Futile.atlasManager.LoadFont("verdana60", "verdana60", "Atlases/verdana60", 0, 0);

        Futile.atlasManager.LoadAtlas("Atlases/gameTextures2");
    }

    public void unloadResources()
    {
        // Releases the two texture atlases loaded by loadResources.
        Futile.atlasManager.UnloadAtlas("Atlases/gameTextures");

        Futile.atlasManager.UnloadAtlas("Atlases/gameTextures2");
    }
}
