using UnityEngine;

/// <summary>
/// A unit-radius pie, drawn clockwise from the top; the object's scale sizes it.
/// </summary>
public class PieChartMesh : MonoBehaviour
{
	private const int segments = 36;

	/// <summary>
	/// Rebuilds the mesh as a triangle fan over percent of the circle, clamped to 0..100.
	/// </summary>
	public void Draw(float percent)
	{
		percent = Mathf.Clamp(percent, 0, 100);
		float sweep = percent / 100f * 2f * Mathf.PI;

		Vector3[] vertices = new Vector3[segments + 2];
		int[] triangles = new int[segments * 3];
		vertices[0] = new Vector3(0, 0, 0);
		for (int i = 0; i <= segments; i++)
		{
			float angle = sweep * i / segments;
			vertices[i + 1] = new Vector3(Mathf.Sin(angle), Mathf.Cos(angle), 0);
		}
		for (int i = 0; i < segments; i++)
		{
			triangles[i * 3] = 0;
			triangles[i * 3 + 1] = i + 1;
			triangles[i * 3 + 2] = i + 2;
		}

		Mesh mesh = GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
	}
}
