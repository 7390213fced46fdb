using UnityEngine;

public class TextureMovement : MonoBehaviour {

	public float moveSpeed;
	Vector2 offset;
	public float moveSpeedx;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reads and writes the offset every frame, so speeds are per frame and scroll rate follows
		// frame rate.
		offset = renderer.material.GetTextureOffset ("_MainTex");
		offset.y += moveSpeed;
		offset.x += moveSpeedx;
		renderer.material.SetTextureOffset ("_MainTex", offset);
	}
}
