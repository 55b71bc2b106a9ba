/*
 * A touch-draggable tool that follows the finger and glides back to its start after release, and
 * that acts each frame on any listed cavity it overlaps. Coloring items fade the cavity's sprite,
 * while non-coloring items switch on the cavity's gravity. The static flags they raise are shared
 * by every instance.
 */
using UnityEngine;

public class DragableItemsOne : MonoBehaviour {
	
	bool detected;
	Vector2 offset;
	Vector3 initialPos;
	public GameObject showref;
	bool canMove;
	float timer;
	public float speed;
	public GameObject[] cavities;
	public bool nonColoringItem;
	public static bool BladeComplete=false;
	public static bool twezerComplete=false;
	public static bool germComplete=false;
	public static bool scare=false;
	public bool germ;
	void Start () {
		// Saved as a local position, while dragging writes world position.
		initialPos = transform.localPosition;
	}
	void Update () {
		for (int a=0; a<cavities.Length; a++) 
		{
			if(!nonColoringItem)
			{
			if (GetComponent<Collider2D> ().bounds.Intersects (cavities [a].GetComponent<Collider2D> ().bounds)) 
			{
				Color startColor = cavities [a].GetComponent<SpriteRenderer> ().color;
				cavities [a].GetComponent<SpriteRenderer> ().color = new Color (startColor.r, startColor.g, startColor.b, startColor.a - 0.02f);

				// This tests the alpha read before this frame's subtraction.
				if (startColor.a < 0) 
				{
					BladeComplete=true;
						if(germ)
						{
							germComplete=true;
						}
					

				}
				// A cavity with a child is faded a second time in the same frame, so its alpha
				// drops 0.04 per overlapping frame.
				if (cavities [a].transform.childCount>0) 
				{
					cavities [a].transform.GetChild (0).gameObject.SetActive (true);
					Color startColor1 = cavities [a].GetComponent<SpriteRenderer> ().color;
					cavities [a].GetComponent<SpriteRenderer> ().color = new Color (startColor1.r, startColor1.g, startColor1.b, startColor1.a - 0.02f);

					if (startColor1.a < 0) 
					{
						scare=true;


					}
				}
			}}




		}
		if (canMove) {
			if (timer < 1) {

				// Timer grows by speed per frame, not per second, and lerps from the current
				// position, so the return speeds up. With speed 0.05 it snaps home after 20
				// frames.
				transform.localPosition = Vector3.Lerp (transform.localPosition, initialPos, timer);
				timer += speed;
			} else {
				timer = 0;
				canMove = false;
				// Cleared only here, so the item cannot be grabbed again until the return
				// finishes.
				detected = false;
				transform.localPosition = initialPos;
			}
		}
		if (nonColoringItem) {
			for (int a=0; a<cavities.Length; a++) {
				if (gameObject.GetComponent<Collider2D> ().bounds.Intersects (cavities [a].GetComponent<Collider2D> ().bounds)) {
					cavities [a].GetComponent<Rigidbody2D> ().gravityScale = 1;
					twezerComplete=true;
				}
			}
		}


		if (Utility.isTouched () && !AppController.isDialogue) 
		{ 
					if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !detected) {
						showref.SetActive (true);
						// Keeps the grab point under the finger so the item does not jump to the
						// touch.
						offset = new Vector2 (gameObject.transform.position.x - Utility.getPositionVector2 ().x, gameObject.transform.position.y - Utility.getPositionVector2 ().y);
						detected = true;
					}
					if (detected) {
						gameObject.transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x, Utility.getPositionVector2 ().y + offset.y, transform.position.z);
						if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended && detected) {
							canMove = true;
							showref.SetActive (false);
						}
					}
		}

}
}
