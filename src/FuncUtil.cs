using System;
using UnityEngine;

/// <summary>
/// Shared helpers: random numbers, option-string parsing, sprite sizing, Bezier paths and rewards.
/// </summary>
public class FuncUtil {

	private static System.Random random = new System.Random();

	/// <summary>
	/// The upper bound is exclusive: GetRandomInt(0, 4) gives 0 to 3.
	/// </summary>
	public static int GetRandomInt(int min, int max) {
		return random.Next(min, max);
	}

	/// <summary>
	/// A double in [min, max).
	/// </summary>
	public static double GetRandomNumber(double min, double max) {
		return min + random.NextDouble() * (max - min);
	}

	private delegate bool TryParse<T>(string text, out T value);

	/// <summary>
	/// Splits "a:b:c:d" into ints; null unless there are exactly size parts and all of them parse.
	/// </summary>
	public static int[] parseStringToIntByColumnSize(string s, int size) {
		return parseByColumnSize<int>(s, size, int.TryParse);
	}

	/// <summary>
	/// Same rules as parseStringToIntByColumnSize, for floats.
	/// </summary>
	public static float[] parseStringToFloatByColumnSize(string s, int size) {
		return parseByColumnSize<float>(s, size, (string text, out float value) => float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value));
	}

	private static T[] parseByColumnSize<T>(string s, int size, TryParse<T> tryParse) {
		string[] split = s.Split(':');
		if (split.Length != size) {
			return null;
		}
		T[] result = new T[size];
		for (int i = 0; i < size; i++) {
			if (!tryParse(split[i], out result[i])) {
				return null;
			}
		}
		return result;
	}

	/// <summary>
	/// Scales the sprite evenly so it is xRatio screen widths wide; 0.25 fills one column.
	/// </summary>
	public static void ResizeSpriteToScreenWithXRatio(GameObject go, float xRatio) {
		float scale = ScreenUtil.getScreenWidthInWorldCoordinate() * xRatio / spriteSize(go).x;
		go.transform.localScale = new Vector3(scale, scale, 1);
	}

	/// <summary>
	/// Stretches the sprite over the whole screen.
	/// </summary>
	public static void ResizeSpriteToScreen(GameObject go) {
		ResizeSpriteToScreen(go, 1f, 1f);
	}

	/// <summary>
	/// Makes the sprite xRatio screen widths wide and yRatio screen heights tall.
	/// </summary>
	public static void ResizeSpriteToScreen(GameObject go, float xRatio, float yRatio) {
		Vector3 size = spriteSize(go);
		go.transform.localScale = new Vector3(ScreenUtil.getScreenWidthInWorldCoordinate() * xRatio / size.x,
			ScreenUtil.getScreenHeightInWorldCoordinate() * yRatio / size.y, 1);
	}

	private static Vector3 spriteSize(GameObject go) {
		return go.GetComponent<SpriteRenderer>().sprite.bounds.size;
	}

	/// <summary>
	/// Samples the cubic Bezier curve p0 to p3 at t = i / (count - 1), so the first point is p0 and
	/// the last p3.
	/// </summary>
	public static Vector3[] CalculateBezierPointArray(int count, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3) {
		Vector3[] points = new Vector3[count];
		for (int i = 0; i < count; i++) {
			float t = (float) i / (count - 1);
			float u = 1 - t;
			points[i] = u * u * u * p0 + 3 * u * u * t * p1 + 3 * u * t * t * p2 + t * t * t * p3;
		}
		return points;
	}

	/// <summary>
	/// One coin per ten bubbles popped; a level survived also gives 10 per life left, 50 for a new
	/// highest level, and 20 for each life above the old best of this level.
	/// </summary>
	public static int rewardCalculator(int livesLeft, bool isNewHighest, int oldBestLives, int newBestLives, int bubblesPopped) {
		int reward = bubblesPopped / 10;
		if (livesLeft > 0) {
			reward += 10 * livesLeft;
			if (isNewHighest) {
				reward += 50;
			}
			if (newBestLives - oldBestLives > 0) {
				reward += 20 * (newBestLives - oldBestLives);
			}
		}
		return reward;
	}
}
