/*
 * Evaluates cubic Bezier curves. A static helper returns the point and first derivative for four
 * control points. A single-curve component maps these into world space and draws itself as gizmos,
 * and a spline component chains curves that share their end points. In the spline, curve k uses
 * points 3k to 3k+3, so a full array holds 3n+1 points.
 */
using System;
using UnityEngine;

namespace Velnotia
{
	public static class Bezier
	{
		public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t) {
			// t is clamped, so values outside 0 to 1 return the end points.
			t = Mathf.Clamp01(t);

			float oneMinusT = 1f - t;

			return
			oneMinusT * oneMinusT * oneMinusT * p0 +
			3f * oneMinusT * oneMinusT * t * p1 +
			3f * oneMinusT * t * t * p2 +
			t * t * t * p3;
		}

		/// <summary>
		/// Derivative of the cubic; at t = 0 it reduces to 3(p1 − p0), pointing from the first
		/// point toward the second.
		/// </summary>
		public static Vector3 GetFirstDerivative(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t) {
			t = Mathf.Clamp01(t);
			float oneMinusT = 1f - t;

			return
			3f * oneMinusT * oneMinusT * (p1 - p0) +
			6f * oneMinusT * t * (p2 - p1) +
			3f * t * t * (p3 - p2);
		}


	}

	public class BezierCurve : MonoBehaviour
	{
		public Vector3[] points;

		public void Reset () {
			points = new Vector3[] {
				new Vector3(1f, 0f, 0f),
				new Vector3(2f, 0f, 0f),
				new Vector3(3f, 0f, 0f),
				new Vector3(4f, 0f, 0f)
			};
		}

		public Vector3 GetLocalPoint (float t) {
			return Bezier.GetPoint(points[0], points[1], points[2], points[3], t);
		}

		public Vector3 GetPoint (float t) {
			return transform.TransformPoint(Bezier.GetPoint(points[0], points[1], points[2], points[3], t));
		}

		public Vector3 GetVelocity (float t) {
			// Subtracting the position removes the translation that TransformPoint adds, leaving a
			// vector that is only rotated and scaled by the transform.
			return transform.TransformPoint(Bezier.GetFirstDerivative(points[0], points[1], points[2], points[3], t)) - transform.position;
		}

		public Vector3 GetDirection (float t) {
			return GetVelocity(t).normalized;
		}

		public Vector3 GetPointInWorld (int index) {
			return transform.TransformPoint (points [index]);
		}

		/// <summary>
		/// Draws the curve as 20 straight segments sampled at t = 0, 0.05, … 1.
		/// </summary>
		void OnDrawGizmos () {
			int segments = 20;
			Gizmos.color = Color.cyan;

			Vector3 lineStart = GetPoint(0f);
			for(int i = 1; i <= segments; i++) {
				Vector3 lineEnd = GetPoint(i / (float)segments);
				Gizmos.DrawLine(lineStart, lineEnd);
				lineStart = lineEnd;
			}
		}
	}

	public class BezierSpline : MonoBehaviour
	{
		public Vector3[] points;

		public void Reset () {
			points = new Vector3[] {
				new Vector3(1f, 0f, 0f),
				new Vector3(2f, 0f, 0f),
				new Vector3(3f, 0f, 0f),
				new Vector3(4f, 0f, 0f)
			};
		}

		/// <summary>
		/// t runs over the whole spline: each curve takes an equal share of it, from its first point.
		/// </summary>
		public Vector3 GetPoint (float t) {
			// With 7 points (2 curves), t = 0.75 becomes 1.5, picking curve 1 at local t 0.5
			// (points 3 to 6); t = 1 gives 2, which the Min keeps on curve 1 at local t 1.
			t = Mathf.Clamp01(t) * CurveCount;
			int i = Math.Min((int)t, CurveCount - 1);
			t -= i;
			i *= 3;
			return transform.TransformPoint(Bezier.GetPoint(points[i], points[i + 1], points[i + 2], points[i + 3], t));
		}

		public Vector3 GetVelocity (float t) {
			t = Mathf.Clamp01(t) * CurveCount;
			int i = Math.Min((int)t, CurveCount - 1);
			t -= i;
			i *= 3;
			return transform.TransformPoint(Bezier.GetFirstDerivative(points[i], points[i + 1], points[i + 2], points[i + 3], t)) - transform.position;
		}

		public Vector3 GetDirection (float t) {
			return GetVelocity(t).normalized;
		}

		/// <summary>
		/// Adds three points one unit apart along x after the current last point, which becomes the
		/// new curve's shared start.
		/// </summary>
		public void AddCurve () {
			Vector3 point = points[points.Length - 1];
			Array.Resize(ref points, points.Length + 3);
			point.x += 1f;
			points[points.Length - 3] = point;
			point.x += 1f;
			points[points.Length - 2] = point;
			point.x += 1f;
			points[points.Length - 1] = point;
		}

		public int CurveCount {
			get {
				// Integer division ignores leftover points: 4 points give 1 curve, 6 still give 1,
				// and 7 give 2.
				return (points.Length - 1) / 3;
			}
		}
	}
}
