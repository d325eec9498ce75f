/*
 * Stretches this sprite to the screen and makes it fully transparent, then adds a trigger box
 * collider.
 */
using UnityEngine;

public class PauseBG : MonoBehaviour {
	
	public GameObject bgObject;
	
	public BoxCollider myBoxCollider;
	
	public Vector3 emptySize;
	public Vector3 bgSize;

	// Use this for initialization
	void Start () {
		FuncUtil.ResizeSpriteToScreen(gameObject);
		bgObject = gameObject;
		bgObject.renderer.material.color = new Color(1,1,1,0);
		myBoxCollider = gameObject.AddComponent<BoxCollider>();
		
		// bgSize keeps the collider's fitted size, while the collider itself starts at zero size.
		bgSize = myBoxCollider.size;
		
		//square scale
		bgSize.x *= 1.0f;
		bgSize.y *= 1.0f;
		
		emptySize = new Vector3(0,0,0);
		
		myBoxCollider.size = emptySize;
		myBoxCollider.isTrigger = true;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
