/*
 * Draws skid marks as one mesh of quads built from a ring buffer of mark points. AddSkidMark
 * writes a point into slot numMarks % maxMarks, links it to the previous mark index the caller
 * passes in, and returns the new index for the caller to pass next time. LateUpdate rebuilds the
 * whole mesh only on frames when a mark was added. Start moves the object to the world origin so
 * that mark positions can serve directly as mesh vertices. The object needs a MeshFilter.
 */
using UnityEngine;

public class RMCSkidmarks : MonoBehaviour {

	
	/// <summary>
	/// Fixed in Awake. Once more marks than this have been added, the oldest slots are overwritten.
	/// </summary>
	public int maxMarks = 1024;
	public float markWidth = 0.275f;
	public float groundOffset = 0.02f;
	public float minDistance = 0.1f;

	markSection[] skidmarks; 
	int indexShift;
	int numMarks; 
	bool updated = false;
	

	private class markSection {
		public Vector3 pos = Vector3.zero;
		public Vector3 normal = Vector3.zero;
		public Vector4 tangent = Vector4.zero;
		public Vector3 posl = Vector3.zero;
		public Vector3 posr = Vector3.zero;
		public   float intensity;
		/// <summary>
		/// A value of -1 marks the first point of a strip, and no quad ends at that point.
		/// </summary>
		public     int lastIndex; 
	}

    void Start()
    {
        if (transform.position != Vector3.zero)
            transform.position = Vector3.zero;
    }

    void Awake(){

		
		skidmarks = new markSection[maxMarks];

		for(int i=0;i<maxMarks;i++)
			skidmarks[i] = new markSection();

		if(GetComponent<MeshFilter>().mesh==null)
			GetComponent<MeshFilter>().mesh = new Mesh();
	}

	public int AddSkidMark(Vector3 pos,Vector3 normal,float intensity,int lastIndex){

		if(intensity > 1)intensity = 1;
		// Intensity above 1 is clamped to 1. A negative intensity adds no mark and returns -1,
		// which a caller can pass back later to start a new strip.
		if(intensity < 0)return -1;
		
		markSection mark = skidmarks[numMarks % maxMarks];
		mark.pos = pos + normal * groundOffset;
		mark.normal = normal;
		mark.intensity = intensity;
		mark.lastIndex = lastIndex;
		
		if(lastIndex != -1){
			
			markSection lastMark = skidmarks[lastIndex % maxMarks];
			Vector3 dif = mark.pos - lastMark.pos;
			// Crossing the travel direction with the surface normal gives the sideways direction.
			// The edges are set at ±markWidth/2, which is 0.1375 for the default width. If both
			// points coincide, the cross is zero and both edges land on the center.
			Vector3 cross = Vector3.Cross(dif,normal).normalized;
			
			mark.posl = mark.pos + cross * markWidth*0.5f;
			mark.posr = mark.pos - cross * markWidth*0.5f;
			mark.tangent = new Vector4(cross.x,cross.y,cross.z,1.0f);
			
			// The first mark in a strip has no direction of its own, so it borrows this mark's
			// side direction to place its edges and start the quad.
			if(lastMark.lastIndex == -1){
				lastMark.tangent = mark.tangent;
				lastMark.posl = lastMark.pos + cross * markWidth*0.5f;
				lastMark.posr = lastMark.pos - cross * markWidth*0.5f;
			}
		}
		
		numMarks++;
		updated = true;
		
		// Returns the running count rather than the buffer slot. Lookups reduce it modulo
		// maxMarks.
		return numMarks-1;
	}
	
	void LateUpdate(){
		
		if(!updated)return;
		updated = false;
		
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		
		mesh.Clear();
		
		int	validMarks = 0;
		for(int i=0;i<numMarks && i<maxMarks;i++){
			// A quad is counted only if its predecessor has not been overwritten. For example,
			// with maxMarks 1024 and 1100 marks added, the predecessor index must be above 76.
			if(skidmarks[i].lastIndex != -1 && skidmarks[i].lastIndex > numMarks-maxMarks)
				validMarks++;
		}
		
		Vector3[] vertices = new Vector3[validMarks*4];
		Vector3[] normals = new Vector3[validMarks*4];
		Vector4[] tangents = new Vector4[validMarks*4];
		Color[] colors = new Color[validMarks*4];
		Vector2[] uv = new Vector2[validMarks*4];
		int[] tris = new int[validMarks*6];
		
		// The first pass sized the arrays, and this second pass fills them in the same order.
		validMarks = 0;
		for(int i=0;i<numMarks && i<maxMarks;i++){

			if(skidmarks[i].lastIndex != -1 && skidmarks[i].lastIndex > numMarks-maxMarks){

				markSection mark0 = skidmarks[i];
				markSection mark1 = skidmarks[mark0.lastIndex % maxMarks];
				
				vertices[validMarks*4+0] = mark1.posl;
				vertices[validMarks*4+1] = mark1.posr;
				vertices[validMarks*4+2] = mark0.posl;
				vertices[validMarks*4+3] = mark0.posr;
				
				normals[validMarks*4+0] = mark1.normal;
				normals[validMarks*4+1] = mark1.normal;
				normals[validMarks*4+2] = mark0.normal;
				normals[validMarks*4+3] = mark0.normal;
				
				tangents[validMarks*4+0] = mark1.tangent;
				tangents[validMarks*4+1] = mark1.tangent;
				tangents[validMarks*4+2] = mark0.tangent;
				tangents[validMarks*4+3] = mark0.tangent;
				
				// The color is black, with alpha carrying each end's intensity.
				colors[validMarks*4+0] = new Color(0,0,0,mark1.intensity);
				colors[validMarks*4+1] = new Color(0,0,0,mark1.intensity);
				colors[validMarks*4+2] = new Color(0,0,0,mark0.intensity);
				colors[validMarks*4+3] = new Color(0,0,0,mark0.intensity);
				
				uv[validMarks*4+0] = new Vector2(0,0);
				uv[validMarks*4+1] = new Vector2(1,0);
				uv[validMarks*4+2] = new Vector2(0,1);
				uv[validMarks*4+3] = new Vector2(1,1);
				
				// The winding is 0-2-1 and 2-3-1; this order decides which side of the quad faces
				// front.
				tris[validMarks*6+0] = validMarks*4+0;
				tris[validMarks*6+2] = validMarks*4+1;
				tris[validMarks*6+1] = validMarks*4+2;
				
				tris[validMarks*6+3] = validMarks*4+2;
				tris[validMarks*6+5] = validMarks*4+1;
				tris[validMarks*6+4] = validMarks*4+3;
				
				validMarks++;

			}

		}

		// Vertices are assigned before triangles, because after Clear the triangle indices must
		// refer to vertices that already exist.
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.tangents = tangents;
		mesh.triangles = tris;
		mesh.colors = colors;
		mesh.uv = uv;
	}

}
