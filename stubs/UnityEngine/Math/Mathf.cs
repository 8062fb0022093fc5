// Stand-in for Unity's Mathf: float maths with Unity's semantics (Lerp clamps t, RoundToInt
// rounds halves to even, Sign(0) is 1, Repeat/PingPong/DeltaAngle/SmoothDamp as Unity has them).
using System;

namespace UnityEngine {
	public static class Mathf {
		public const float PI = MathF.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float NegativeInfinity = float.NegativeInfinity;
		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;
		/// <summary>
		/// Fixed here at the smallest denormal float. Unity instead uses the smallest normal float
		/// on platforms that flush denormals to zero, and declares this value as a static readonly
		/// field rather than a const.
		/// </summary>
		public const float Epsilon = float.Epsilon;

		public static float Abs(float f) { return MathF.Abs(f); }
		public static int Abs(int v) { return Math.Abs(v); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Sqrt(float f) { return MathF.Sqrt(f); }
		public static float Pow(float f, float p) { return MathF.Pow(f, p); }
		public static float Exp(float p) { return MathF.Exp(p); }
		public static float Log(float f) { return MathF.Log(f); }
		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Cos(float f) { return MathF.Cos(f); }
		public static float Tan(float f) { return MathF.Tan(f); }
		public static float Asin(float f) { return MathF.Asin(f); }
		public static float Acos(float f) { return MathF.Acos(f); }
		public static float Atan(float f) { return MathF.Atan(f); }
		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		public static float Floor(float f) { return MathF.Floor(f); }
		public static float Round(float f) { return MathF.Round(f); }
		public static int FloorToInt(float f) { return (int)MathF.Floor(f); }
		public static int CeilToInt(float f) { return (int)MathF.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)MathF.Round(f); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float LerpUnclamped(float a, float b, float t) { return a + (b - a) * t; }
		public static float LerpAngle(float a, float b, float t) {
			float d = Repeat(b - a, 360f);
			if (d > 180f) d -= 360f;
			return a + d * Clamp01(t);
		}

		public static float Repeat(float t, float length) { return Clamp(t - MathF.Floor(t / length) * length, 0f, length); }
		public static float PingPong(float t, float length) {
			t = Repeat(t, length * 2f);
			return length - MathF.Abs(t - length);
		}
		public static float DeltaAngle(float current, float target) {
			float d = Repeat(target - current, 360f);
			if (d > 180f) d -= 360f;
			return d;
		}
		public static float MoveTowards(float current, float target, float maxDelta) {
			if (MathF.Abs(target - current) <= maxDelta) return target;
			return current + Sign(target - current) * maxDelta;
		}

		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
			return SmoothDamp(current, target, ref currentVelocity, smoothTime, Infinity, Time.deltaTime);
		}
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed) {
			return SmoothDamp(current, target, ref currentVelocity, smoothTime, maxSpeed, Time.deltaTime);
		}
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed, float deltaTime) {
			smoothTime = MathF.Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime;
			float k = omega * deltaTime;
			float exp = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
			float maxChange = maxSpeed * smoothTime;
			float change = Clamp(current - target, -maxChange, maxChange);
			float goal = target;
			target = current - change;
			float temp = (currentVelocity + omega * change) * deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			if (goal - current > 0f == output > goal) {
				output = goal;
				currentVelocity = 0f;
			}
			return output;
		}
	}
}
