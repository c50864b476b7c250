/*
 * An endlessly scrolling strip made of copies of one image, spaced imgSpacing apart from nextX.
 * The tiles are pooled ScrollImg children that are reused through their isAlive flag. Update takes
 * the parent's x offset so it can retire tiles that leave the left edge and keep spawning until
 * the strip reaches past the right edge.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollImgs : FContainer
{
    public List<ScrollImg> imgs;
    public float imgY, imgSpacing;
    public string imgName;

    public float imgWidth, imgHeight;

    public float nextX;

    public ScrollImgs(string imgN)
    {
        this.imgName = imgN;

        this.imgY = 0.0f;
        this.imgSpacing = 0.0f;

        this.imgWidth = 0.0f;
        this.imgHeight = 0.0f;

        // Layout constants for each known image; any other name keeps zero for every value.
        // Spacing smaller than width makes the tiles overlap, for example by 109 units for
        // trees_front.
        if (this.imgName == "trees_front")
        {
            this.imgY = 236.0f;
            this.imgSpacing = 494.0f;
            this.imgWidth = 603.0f;
        }
        else if (this.imgName == "trees_back")
        {
            this.imgY = 246.0f;
            this.imgSpacing = 459.0f;
            this.imgWidth = 652.0f;
        }
        else if (this.imgName == "stars")
        {
            this.imgY = 485;
            this.imgSpacing = 1136;    // this is the width of the whole image
            this.imgWidth = 1136;
        }
        else if (this.imgName == "ground")
        {
            this.imgY = 31;
            this.imgSpacing = 480.0f;
            this.imgWidth = 480.0f;
            this.imgHeight = 63.0f;
        }

        this.imgs = new List<ScrollImg>();
        this.reset();
    }

    public void reset()
    {
        this.nextX = 0.0f;
        for (int i = 0; i < this.imgs.Count; i++)
        {
            this.imgs[i].isAlive = false;
            this.RemoveChild(imgs[i]);
        }
        // Fills until the next tile would start past the right edge. For ground on a 1136 wide
        // screen this places tiles at 0, 480 and 960, then stops at 1440 because 1440 - 240 = 1200
        // exceeds 1136.
        while (this.x + this.nextX - this.imgWidth / 2 <= Futile.screen.width)
        {
            this.spawnImg();
        }
    }

    public void Update(float dt, float parentX = 0.0f)
    {
        for (int i = 0; i < this.imgs.Count; i++)
        {
            if (this.imgs[i].isAlive)
            {
                // Tiles below the bottom are only detached; they stay alive and are re-added once
                // back in view.
                if (this.imgs[i].y + this.imgs[i].height / 2 < 0)
                {
                    this.RemoveChild(this.imgs[i]);
                }
                else
                {
                    this.AddChild(this.imgs[i]);
                }
                // A tile whose centre is half its width past the left edge is marked dead so
                // spawnImg can reuse it.
                if (this.imgs[i].x + this.x + parentX < -this.imgs[i].width / 2)
                {
                    this.imgs[i].isAlive = false;
                    this.RemoveChild(this.imgs[i]);
                }
            }
        }
        while (parentX + this.x + this.nextX - this.imgWidth / 2 <= Futile.screen.width)
        {
            this.spawnImg();
        }
    }

    public void spawnImg()
    {
        int idx = -1;
        for (int i = 0; i < this.imgs.Count && idx < 0; i++)
        {
            if (!this.imgs[i].isAlive)
            {
                idx = i;
            }
        }
        if (idx >= 0)
        {
            this.imgs[idx].reset();
            this.imgs[idx].x = this.nextX;
            this.imgs[idx].y = this.imgY;
            this.AddChild(this.imgs[idx]);
            this.nextX += this.imgSpacing;
        }
        else
        {
            ScrollImg img = new ScrollImg(this.imgName);
            img.x = this.nextX;
            img.y = this.imgY;
            this.AddChild(img);
            this.imgs.Add(img);
            this.nextX += this.imgSpacing;
        }
    }
}
