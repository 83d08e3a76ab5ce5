/*
 * Flips a mesh inside out at startup by negating every normal and reversing triangle winding in
 * every submesh, then hands the result to any MeshCollider.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class ReverseNormals : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter != null)
		{
			Mesh mesh = filter.mesh;
			
			Vector3[] normals = mesh.normals;
			for (int i=0; i<normals.Length; i++)
				normals[i] = -normals[i];
			mesh.normals = normals;
			
			for (int m=0; m<mesh.subMeshCount; m++)
			{
				int[] triangles = mesh.GetTriangles(m);
				for (int i=0; i<triangles.Length; i+=3)
				{
					// Swapping the first two indices turns triangle (a, b, c) into (b, a, c),
					// which reverses its winding and so which side faces out.
					int temp = triangles[i + 0];
					triangles[i + 0] = triangles[i + 1];
					triangles[i + 1] = temp;
				}
				mesh.SetTriangles(triangles, m);
			}
		}
		// The collider, where there is one, gets the flipped mesh.
		MeshCollider meshCollider = GetComponent<MeshCollider>();
		if (meshCollider != null)
			meshCollider.sharedMesh = filter.mesh;
	}
}
