/*
 * Checks the cubic Bézier helpers: the static point and derivative functions, a BezierCurve mapped
 * through its transform, a BezierSpline that chains curves, gizmo drawing, and the components a
 * TextureBlock brings. Near compares vectors within 1e-4, so float rounding cannot fail exact
 * checks.
 */
using System.Linq;
using UnityEngine;
using Velnotia;
using Xunit;

public class VelnotiaTests : Play
{
	static readonly Vector3 p0 = new Vector3(0, 0, 0), p1 = new Vector3(1, 2, 0), p2 = new Vector3(3, 2, 0), p3 = new Vector3(4, 0, 8);

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-4f, expected + " expected, " + actual + " found");
	}

	[Fact]
	public void BezierPointWeighsTheControlPointsAndClampsT()
	{
		// At t = 0.5 the weights (1−t)³, 3t(1−t)², 3t²(1−t) and t³ are 1/8, 3/8, 3/8 and 1/8; a t
		// outside 0..1 clamps to the end points.
		Near(0.125f * p0 + 0.375f * p1 + 0.375f * p2 + 0.125f * p3, Bezier.GetPoint(p0, p1, p2, p3, 0.5f));
		Near(p0, Bezier.GetPoint(p0, p1, p2, p3, -1));
		Near(p3, Bezier.GetPoint(p0, p1, p2, p3, 2));
	}

	[Fact]
	public void BezierDerivativeLeavesTowardTheSecondPoint()
	{
		Near(3 * (p1 - p0), Bezier.GetFirstDerivative(p0, p1, p2, p3, 0));
		// t = 5 clamps to 1, where the derivative is 3·(p3 − p2).
		Near(3 * (p3 - p2), Bezier.GetFirstDerivative(p0, p1, p2, p3, 5));
	}

	[Fact]
	public void CurveWorksInWorldSpaceThroughAMovedAndTurnedTransform()
	{
		BezierCurve curve = new GameObject("Curve").AddComponent<BezierCurve>();
		curve.Reset();
		curve.transform.position = new Vector3(10, 0, 0);
		curve.transform.rotation = Quaternion.Euler(0, 90, 0);
		// Turned 90 degrees about y, the local x axis points along world -z.
		Near(new Vector3(10, 0, -1), curve.GetPoint(0));
		Near(new Vector3(10, 0, -4), curve.GetPointInWorld(3));
		// A local velocity of (3,0,0) turns into world (0,0,−3), and GetDirection scales it to
		// length 1.
		Near(new Vector3(0, 0, -3), curve.GetVelocity(0.3f));
		Near(new Vector3(0, 0, -1), curve.GetDirection(0.3f));
	}

	[Fact]
	public void CurveGizmoDrawsTwentyCyanSegments()
	{
		Open("Game");
		Engine.log.Clear();
		Call("BezierCurve.OnDrawGizmos");
		// Twenty segments mean twenty line entries, and the last one must end at the curve's point
		// at t = 1.
		Assert.Equal(20, Engine.log.Count(l => l.StartsWith("[Gizmos " + Color.cyan + "] line")));
		Assert.EndsWith(" " + Find<BezierCurve>().GetPoint(1), Engine.log.Last());
	}

	[Fact]
	public void SplineAddsCurvesSharingTheirEndPoints()
	{
		Open("Game");
		BezierSpline spline = Find<BezierSpline>();
		Assert.Equal(1, spline.CurveCount);
		spline.AddCurve();
		Assert.Equal(2, spline.CurveCount);
		// The added curve starts from the old end point at index 3, so the two curves share it,
		// and its other three points follow at x = 5, 6 and 7.
		Assert.Equal(new[] { 4f, 5f, 6f, 7f }, spline.points.Skip(3).Select(p => p.x));
		// The second half of t runs over the added curve.
		spline.points[6] = new Vector3(7, 3, 0);
		Near(spline.transform.TransformPoint(new Vector3(7, 3, 0)), spline.GetPoint(1));
		// With two curves, t = 0.75 falls on the second at local t = 0.75 × 2 − 1 = 0.5.
		Near(spline.transform.TransformPoint(Bezier.GetPoint(spline.points[3], spline.points[4], spline.points[5], spline.points[6], 0.5f)), spline.GetPoint(0.75f));
		// Velocity is a direction, so subtracting the position removes the translation; the
		// expected (3,9,0) is 3·((7,3,0) − (6,0,0)).
		Near(spline.transform.TransformPoint(new Vector3(3, 9, 0)) - spline.transform.position, spline.GetVelocity(1));
	}

	[Fact]
	public void TextureBlockBringsItsCurveMeshFilterAndRenderer()
	{
		Velnotia.TextureBlock.TextureBlock block = new GameObject("Block").AddComponent<Velnotia.TextureBlock.TextureBlock>();
		Assert.NotNull(block.GetComponent<BezierCurve>());
		Assert.NotNull(block.GetComponent<MeshFilter>());
		Assert.NotNull(block.GetComponent<MeshRenderer>());
	}
}
