// Stand-in for the outside easing helper that src/ calls (Interpolate.Ease, EaseType, Function).
// Only the members src/ uses are here, with real easing math; written from how src/ calls it.
using System;

/// <summary>
/// Easing functions: each maps (start, distance, elapsedTime, duration) to the eased value.
/// </summary>
public static class Interpolate {

	/// <summary>
	/// Linear comes first, so an EaseType field left unset (value 0) eases linearly.
	/// </summary>
	public enum EaseType {
		Linear,
		EaseOutExpo
	}

	/// <summary>
	/// Value at elapsedTime of a tween from start to start + distance lasting duration.
	/// </summary>
	public delegate float Function(float start, float distance, float elapsedTime, float duration);

	public static Function Ease(EaseType type) {
		switch (type) {
			case EaseType.EaseOutExpo:
				return EaseOutExpo;
			default:
				return Linear;
		}
	}

	/// <summary>
	/// Straight line, not clamped: past the duration it keeps going, and a zero duration at time 0
	/// gives NaN.
	/// </summary>
	private static float Linear(float start, float distance, float elapsedTime, float duration) {
		return distance * elapsedTime / duration + start;
	}

	/// <summary>
	/// Fast start that slows towards the end; at or past the duration it returns exactly
	/// start + distance.
	/// </summary>
	private static float EaseOutExpo(float start, float distance, float elapsedTime, float duration) {
		if (elapsedTime >= duration) {
			return start + distance;
		}
		return distance * (-MathF.Pow(2f, -10f * elapsedTime / duration) + 1f) + start;
	}
}
