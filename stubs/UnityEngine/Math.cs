// Stand-in for UnityEngine's math types (Unity can't be had here): only what the game and its host call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		// true when the two rectangles share some area
		public bool Overlaps(Rect other)
		{
			return this.x < other.x + other.width && other.x < this.x + this.width
				&& this.y < other.y + other.height && other.y < this.y + this.height;
		}
	}

	public static class Mathf
	{
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static int RoundToInt(float f) { return (int)System.Math.Round(f); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// the host or a test seeds the generator to get the same game twice
		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		// maximum excluded
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
