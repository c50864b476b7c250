// The host's part, which Unity plays in the real game: the scene's Futile behaviour and MooseGame are
// created, MooseGame's Start is called once, then each frame of 1/60 s sets Time and Input and calls
// Futile's Update and then MooseGame's, as Unity calls its messages, by name.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Host
{
	public const float FrameTime = 1f / 60f;

	public Futile futile;
	public MooseGame game;

	bool pressed;
	Vector2 at;

	public Host(RuntimePlatform platform, int width, int height)
	{
		Application.platform = platform;
		Application.hasQuit = false;
		UnityEngine.Screen.width = width;
		UnityEngine.Screen.height = height;
		Input.SetMouse(at, false);
		Input.touches = new Touch[0];
		this.futile = new Futile();
		this.game = new MooseGame();
		Call(this.game, "Start");
	}

	static void Call(MonoBehaviour behaviour, string message)
	{
		behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(behaviour, null);
	}

	// one frame in which the press at the given window pixel is held or not, and the given keys go down
	public void Frame(Vector2 point, bool held, params KeyCode[] keys)
	{
		if (Application.hasQuit)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			if (held)
				Input.touches = new Touch[] { new Touch(this.pressed ? TouchPhase.Stationary : TouchPhase.Began, point) };
			else
				Input.touches = this.pressed ? new Touch[] { new Touch(TouchPhase.Ended, this.at) } : new Touch[0];
		}
		else
		{
			Input.SetMouse(held ? point : this.at, held);
		}
		if (held)
		{
			this.at = point;
		}
		this.pressed = held;
		Input.SetKeysDown(keys);
		Time.deltaTime = FrameTime;
		Call(this.futile, "Update");
		Call(this.game, "Update");
	}

	static int Frames(float seconds)
	{
		return Mathf.RoundToInt(seconds / FrameTime);
	}

	public void Wait(float seconds)
	{
		for (int i = 0; i < Frames(seconds); i++)
			this.Frame(this.at, false);
	}

	// press at (x, y) for one frame and release on the next
	public void Click(float x, float y)
	{
		this.Hold(x, y, 0f);
	}

	public void Hold(float x, float y, float seconds)
	{
		Vector2 point = new Vector2(x, y);
		for (int i = 0; i < System.Math.Max(1, Frames(seconds)); i++)
			this.Frame(point, true);
		this.Frame(point, false);
	}

	public void Escape()
	{
		this.Frame(this.at, false, KeyCode.Escape);
	}

	public List<string> Screen()
	{
		return Futile.WhatIsDrawn();
	}
}
