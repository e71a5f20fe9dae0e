/*
 * Holds settings for a mesh laid along the sibling BezierCurve; Unity adds the curve, filter and
 * renderer components automatically.
 */
using UnityEngine;

namespace Velnotia.TextureBlock
{
	[RequireComponent(typeof (BezierCurve), typeof (MeshFilter), typeof (MeshRenderer))]
	public class TextureBlock : MonoBehaviour
	{
		public float height = 2f;
		public int widthSegments = 15;
		public int heightSegments = 1;
		public bool flipImageX;
		public bool twoSided;

		public const int VERTS_IN_TRIANGLE = 3;
		public const int TRIS_PER_QUAD = 2;
	}
}
