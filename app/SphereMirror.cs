using UnityEngine;

public class SphereMirror : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Vector2[] UV= this.transform.GetComponent<MeshFilter>().mesh.uv;

		for(int i = 0; i <UV.Length; i ++)
		{ 
			// Flipping U mirrors the texture left to right; u 0.25 becomes 0.75.
			UV[i]=new Vector2(1- UV[i].x, UV[i].y); 
		}

		this.transform.GetComponent<MeshFilter>().mesh.uv = UV; 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
