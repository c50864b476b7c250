// Stand-in for Futile's scene graph (Futile can't be had here): nodes, containers, sprites, labels and
// buttons kept for real; nothing is drawn (Futile.WhatIsDrawn says what a renderer would draw).
using System;
using System.Collections.Generic;
using UnityEngine;

public class FNode
{
	public float x, y;
	public float scaleX = 1f, scaleY = 1f;
	public float rotation;
	public float alpha = 1f;
	public bool isVisible = true;

	// the container that holds this node, or null
	public FContainer container;

	public void MoveToBack()
	{
		if (this.container != null)
		{
			this.container.MoveChildToBack(this);
		}
	}

	// a point of this node's space in stage points, through this node's and every parent's position and scale
	public Vector2 LocalToStage(Vector2 point)
	{
		for (FNode node = this; node != null; node = node.container)
		{
			point = new Vector2(point.x * node.scaleX + node.x, point.y * node.scaleY + node.y);
		}
		return point;
	}

	// the reverse; false where a zero scale leaves no space to bring the point into
	public bool StageToLocal(Vector2 point, out Vector2 local)
	{
		List<FNode> chain = new List<FNode>();
		for (FNode node = this; node != null; node = node.container)
		{
			chain.Insert(0, node);
		}
		local = point;
		foreach (FNode node in chain)
		{
			if (node.scaleX == 0f || node.scaleY == 0f)
			{
				return false;
			}
			local = new Vector2((local.x - node.x) / node.scaleX, (local.y - node.y) / node.scaleY);
		}
		return true;
	}

	// on the stage, and it and every parent visible (with alpha above 0 when that counts too)
	public bool IsShown(bool countAlpha)
	{
		FNode node = this;
		for (; node.container != null; node = node.container)
		{
			if (!node.isVisible || (countAlpha && node.alpha <= 0f))
			{
				return false;
			}
		}
		return node == Futile.stage;
	}
}

public class FContainer : FNode
{
	List<FNode> childNodes = new List<FNode>();

	// in drawing order, the first drawn first
	public IList<FNode> children
	{
		get { return childNodes.AsReadOnly(); }
	}

	public void AddChild(FNode node)
	{
		if (node.container == this)
		{
			return;
		}
		if (node.container != null)
		{
			node.container.RemoveChild(node);
		}
		this.childNodes.Add(node);
		node.container = this;
	}

	public void RemoveChild(FNode node)
	{
		if (node.container == this)
		{
			this.childNodes.Remove(node);
			node.container = null;
		}
	}

	public void RemoveAllChildren()
	{
		foreach (FNode node in this.childNodes)
		{
			node.container = null;
		}
		this.childNodes.Clear();
	}

	public void MoveChildToBack(FNode node)
	{
		if (this.childNodes.Remove(node))
		{
			this.childNodes.Insert(0, node);
		}
	}
}

public class FSprite : FNode
{
	public FAtlasElement element;

	public FSprite(string elementName)
	{
		this.element = Futile.atlasManager.GetElementWithName(elementName);
	}

	public float width
	{
		get { return this.element.width * this.scaleX; }
		set { this.scaleX = value / this.element.width; }
	}

	public float height
	{
		get { return this.element.height * this.scaleY; }
		set { this.scaleY = value / this.element.height; }
	}
}

public enum FLabelAlignment { Left, Right, Center }

public class FLabel : FNode
{
	public string fontName;
	public string text;
	public FLabelAlignment alignment = FLabelAlignment.Center;
	public float anchorY = 0.5f;

	public FLabel(string fontName, string text)
	{
		Futile.atlasManager.CheckFontLoaded(fontName);
		this.fontName = fontName;
		this.text = text;
	}
}

public class FButton : FContainer
{
	public FSprite sprite;

	// in the button's own space, centred on its element
	public Rect hitRect;

	public event Action<FButton> SignalPress;
	public event Action<FButton> SignalRelease;

	public FButton(string elementName)
	{
		this.sprite = new FSprite(elementName);
		this.AddChild(this.sprite);
		this.hitRect = new Rect(-this.sprite.width / 2f, -this.sprite.height / 2f, this.sprite.width, this.sprite.height);
	}

	// a point in stage points falls in the hitRect of this button, shown on the stage
	public bool IsHit(Vector2 stagePoint)
	{
		Vector2 p;
		return this.IsShown(false) && this.StageToLocal(stagePoint, out p)
			&& p.x >= this.hitRect.x && p.x <= this.hitRect.x + this.hitRect.width
			&& p.y >= this.hitRect.y && p.y <= this.hitRect.y + this.hitRect.height;
	}

	public void Press()
	{
		if (this.SignalPress != null) this.SignalPress(this);
	}

	public void Release()
	{
		if (this.SignalRelease != null) this.SignalRelease(this);
	}
}
