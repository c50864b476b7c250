// Stand-in for Futile's behaviour and screen (Futile can't be had here): Init fills the screen from the
// window, the stage is a plain container, and Update hands the player's presses to the buttons.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FScreen
{
	public float width, height, halfWidth, halfHeight;
}

public class FutileParams
{
	public Vector2 origin;
	public List<float[]> resolutionLevels = new List<float[]>();

	// the four orientations the game allows; the window here never turns, so they change nothing
	public FutileParams(bool landscapeLeft, bool landscapeRight, bool portrait, bool portraitUpsideDown)
	{
	}

	public void AddResolutionLevel(float maxLength, float displayScale, float resourceScale, string resourceSuffix)
	{
		this.resolutionLevels.Add(new float[] { maxLength, displayScale });
	}
}

public class Futile : MonoBehaviour
{
	public static Futile instance;
	public static FScreen screen;
	public static FContainer stage;
	public static FAtlasManager atlasManager;

	static Vector2 origin;
	static float displayScale = 1f;

	// the press that began on a button and hasn't ended yet
	FButton pressedButton;

	public Futile()
	{
		instance = this;
	}

	public void Init(FutileParams futileParams)
	{
		// the smallest resolution level that holds the window's longer side, else the largest
		float length = Math.Max(Screen.width, Screen.height);
		List<float[]> levels = new List<float[]>(futileParams.resolutionLevels);
		levels.Sort((a, b) => a[0].CompareTo(b[0]));
		float[] chosen = levels.Find(level => level[0] >= length) ?? (levels.Count > 0 ? levels[levels.Count - 1] : null);
		displayScale = chosen == null ? 1f : chosen[1];
		origin = futileParams.origin;

		screen = new FScreen();
		screen.width = Screen.width / displayScale;
		screen.height = Screen.height / displayScale;
		screen.halfWidth = screen.width / 2f;
		screen.halfHeight = screen.height / 2f;

		stage = new FContainer();
		atlasManager = new FAtlasManager();
	}

	public static Vector2 StageToPixel(Vector2 point)
	{
		return new Vector2(point.x * displayScale + origin.x * Screen.width, point.y * displayScale + origin.y * Screen.height);
	}

	public static Vector2 PixelToStage(Vector2 pixel)
	{
		return new Vector2((pixel.x - origin.x * Screen.width) / displayScale, (pixel.y - origin.y * Screen.height) / displayScale);
	}

	// Unity calls this each frame: presses begin and end with the mouse on a desktop player, with touches on a phone
	void Update()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
					this.PressBegins(touch.position);
				else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					this.PressEnds(touch.position);
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			this.PressBegins(Input.mousePosition);
		}
		else if (!Input.GetMouseButton(0))
		{
			this.PressEnds(Input.mousePosition);
		}
	}

	void PressBegins(Vector2 pixel)
	{
		// the topmost button hit, the last drawn, takes the press
		this.pressedButton = null;
		List<FButton> buttons = new List<FButton>();
		CollectButtons(stage, buttons);
		Vector2 point = PixelToStage(pixel);
		for (int i = buttons.Count - 1; i >= 0 && this.pressedButton == null; i--)
		{
			if (buttons[i].IsHit(point))
			{
				this.pressedButton = buttons[i];
			}
		}
		if (this.pressedButton != null)
		{
			this.pressedButton.Press();
		}
	}

	void PressEnds(Vector2 pixel)
	{
		FButton button = this.pressedButton;
		this.pressedButton = null;
		if (button != null && button.IsHit(PixelToStage(pixel)))
		{
			button.Release();
		}
	}

	static void CollectButtons(FContainer container, List<FButton> buttons)
	{
		foreach (FNode node in container.children)
		{
			if (node is FButton)
				buttons.Add((FButton)node);
			if (node is FContainer)
				CollectButtons((FContainer)node, buttons);
		}
	}

	// what a renderer would draw now, in drawing order, one line a node: every node on the stage that is
	// visible and lies at least partly in the window, sprites by element name and labels by their text
	// (line breaks written as \n), with their centre in window pixels
	public static List<string> WhatIsDrawn()
	{
		List<string> lines = new List<string>();
		Draw(stage, lines);
		return lines;
	}

	static void Draw(FContainer container, List<string> lines)
	{
		foreach (FNode node in container.children)
		{
			if (node is FContainer)
			{
				Draw((FContainer)node, lines);
			}
			else if (node.IsShown(true))
			{
				Vector2 centre = StageToPixel(node.LocalToStage(new Vector2(0f, 0f)));
				Vector2 low = centre, high = centre;
				string what;
				if (node is FSprite)
				{
					FAtlasElement element = ((FSprite)node).element;
					Vector2 a = StageToPixel(node.LocalToStage(new Vector2(-element.width / 2f, -element.height / 2f)));
					Vector2 b = StageToPixel(node.LocalToStage(new Vector2(element.width / 2f, element.height / 2f)));
					low = new Vector2(Math.Min(a.x, b.x), Math.Min(a.y, b.y));
					high = new Vector2(Math.Max(a.x, b.x), Math.Max(a.y, b.y));
					what = element.name;
				}
				else
				{
					what = ((FLabel)node).text.Replace("\n", "\\n");
				}
				if (high.x >= 0f && low.x <= Screen.width && high.y >= 0f && low.y <= Screen.height)
				{
					lines.Add(what + " at (" + Mathf.RoundToInt(centre.x) + ", " + Mathf.RoundToInt(centre.y) + ")");
				}
			}
		}
	}
}
