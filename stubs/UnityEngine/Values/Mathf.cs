// Stand-ins for Unity's Mathf, Random, LayerMask and Space.
namespace UnityEngine
{
	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = System.MathF.PI / 180f;
		public const float Rad2Deg = 180f / System.MathF.PI;

		public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Abs(target - current) <= maxDelta ? target : current + System.MathF.Sign(target - current) * maxDelta;
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static float Abs(float v) => System.MathF.Abs(v);
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		// max excluded (min when max <= min).
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public enum Space { World, Self }
}
