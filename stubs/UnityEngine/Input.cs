// Stand-in for UnityEngine's input (Unity and the device can't be had here): the host sets what the
// mouse, touches and keys do for the next frame, and the game reads them as it would from Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;

		public Touch(TouchPhase phase, Vector2 position)
		{
			this.phase = phase;
			this.position = position;
		}
	}

	public static class Input
	{
		static bool mouseHeld, mouseDown;
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		// window pixels, origin bottom left
		public static Vector2 mousePosition;

		public static Touch[] touches = new Touch[0];

		// host: where the mouse is and whether its button is held in the next frame
		public static void SetMouse(Vector2 position, bool held)
		{
			mousePosition = position;
			mouseDown = held && !mouseHeld;
			mouseHeld = held;
		}

		// host: the keys that go down in the next frame
		public static void SetKeysDown(params KeyCode[] keys)
		{
			keysDown = new HashSet<KeyCode>(keys);
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}
}
