/*
 * Animates a six-vertex mesh from a collapsed state out to a pentagon sized by five stats. Awake
 * keeps the authored vertices as the full-size shape and zeroes the mesh. SetPentagon turns the
 * stats into end points and per-tick steps, then starts DrawPentagonTimer. Each tick moves five
 * corners until vertex 0 arrives. ResetPentagon zeroes the mesh and stops the timer.
 */
using UnityEngine;

public class AbilPentagon : MonoBehaviour {

	Vector3[] BeginVertices = new Vector3[6];
	Vector2[] Targetvec2 = new Vector2[5];
	Vector2[] Distvec2 = new Vector2[5];
	private const int nDrawSubCount = 40;
	public void Awake()
	{
		Mesh mesh = this.gameObject.GetComponent<MeshFilter>().mesh;
		BeginVertices = mesh.vertices;
		
		Vector3[] baseVertices = new Vector3[6];
		mesh.vertices = baseVertices;
	}

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ResetPentagon()
	{
		Mesh mesh = this.gameObject.GetComponent<MeshFilter>().mesh;
		
		Vector3[] baseVertices = new Vector3[6];
		mesh.vertices = baseVertices;

		CancelInvoke("DrawPentagonTimer");
	}

	void DrawPentagonTimer()
	{
		Mesh mesh = this.gameObject.GetComponent<MeshFilter>().mesh;
		// mesh.vertices returns a copy, so the edited array is assigned back at the end.
		Vector3[] baseVertices = mesh.vertices;
		
		baseVertices[0].x += Targetvec2[0].x;
		baseVertices[0].z += Targetvec2[0].y;
		
		baseVertices[2].x += Targetvec2[1].x;
		baseVertices[2].z += Targetvec2[1].y;
		
		baseVertices[3].x += Targetvec2[2].x;
		baseVertices[3].z += Targetvec2[2].y;
		
		baseVertices[4].x += Targetvec2[3].x;
		baseVertices[4].z += Targetvec2[3].y;
		
		baseVertices[5].x += Targetvec2[4].x;
		baseVertices[5].z += Targetvec2[4].y;
		
		// Only vertex 0 is tested, and then every corner snaps to its end point; a zero iPhy gives
		// a zero step and end point, so the first tick finishes.
		if(baseVertices[0].x >= Distvec2[0].x && baseVertices[0].z >= Distvec2[0].y)
		{
			baseVertices[0].Set(Distvec2[0].x, baseVertices[0].y, Distvec2[0].y);
			baseVertices[2].Set(Distvec2[1].x, baseVertices[2].y, Distvec2[1].y);
			baseVertices[3].Set(Distvec2[2].x, baseVertices[3].y, Distvec2[2].y);
			baseVertices[4].Set(Distvec2[3].x, baseVertices[4].y, Distvec2[3].y);
			baseVertices[5].Set(Distvec2[4].x, baseVertices[5].y, Distvec2[4].y);
			CancelInvoke("DrawPentagonTimer");
		}
		
		mesh.vertices = baseVertices;
	}

	public void SetPentagon(int iAtt, int iTec, int iMen, int iPhy, int iDef)
	{
		Vector3[] baseVertices = BeginVertices;
		
		Targetvec2[0].Set(baseVertices[0].x, baseVertices[0].z);
		Targetvec2[1].Set(baseVertices[2].x, baseVertices[2].z);
		Targetvec2[2].Set(baseVertices[3].x, baseVertices[3].z);
		Targetvec2[3].Set(baseVertices[4].x, baseVertices[4].z);
		Targetvec2[4].Set(baseVertices[5].x, baseVertices[5].z);

		// A stat of 20 reaches the authored corner: iAtt 10 with vertex 2 at (2, 4) ends at (1,
		// 2). Vertex 1 is never moved.
		Distvec2[1] = Targetvec2[1] * ( iAtt / 20.0f );
		Distvec2[2] = Targetvec2[2] * ( iTec / 20.0f );
		Distvec2[3] = Targetvec2[3] * ( iMen / 20.0f );
		Distvec2[0] = Targetvec2[0] * ( iPhy / 20.0f );
		Distvec2[4] = Targetvec2[4] * ( iDef / 20.0f );
		
		// Targetvec2 is reused as the step: (1, 2) / 40 = (0.025, 0.05), so 40 ticks cover the
		// distance.
		Targetvec2[1] = Distvec2[1] / (float)nDrawSubCount;
		Targetvec2[2] = Distvec2[2] / (float)nDrawSubCount;
		Targetvec2[3] = Distvec2[3] / (float)nDrawSubCount;
		Targetvec2[0] = Distvec2[0] / (float)nDrawSubCount;
		Targetvec2[4] = Distvec2[4] / (float)nDrawSubCount;
		// Ticks add to the mesh's current vertices, so growth starts at zero only after Awake or
		// ResetPentagon.
		InvokeRepeating("DrawPentagonTimer", 0.0f, 0.001f * 10);
	}
}
