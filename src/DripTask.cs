/*
 * Drags a dropper object with touch and shows an arrow while it is held. Dropping it onto Coli
 * opens the drip minigame, enables sunnyPlast's collider and hides this object. Releasing anywhere
 * else sends it back to its start over about one second.
 */
using UnityEngine;

public class DripTask : MonoBehaviour
{
	public bool IsTrue;
	public bool detected;
	Vector3 offset, initialPos, screenpoint, worldpoint;
	float startTime;
	bool test;
	public GameObject Coli, dripMini,arrow,sunnyPlast,minigame;
	void Awake()
	{
		
			
	}

    void Start()
    {
		test = false;
		initialPos = transform.localPosition;
		

    }

    // Update is called once per frame
    void Update()
    {
		if (test) {
			startTime += Time.smoothDeltaTime;
			// startTime is both the elapsed time and the lerp factor, so the pull toward the start
			// grows until the final snap at one second.
			if (startTime < 1) {
				transform.localPosition = new Vector2 (Mathf.Lerp (transform.localPosition.x, initialPos.x, startTime), Mathf.Lerp (transform.localPosition.y, initialPos.y, startTime));
			} else {
				transform.localPosition = initialPos;
				startTime = 0;
				test = false;
			}
		}

        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !AppController.isDialogue)
        {
			detected = true;

			if (AppController.isMusic && !GetComponent<AudioSource> ().isPlaying) 
				{
				GetComponent<AudioSource> ().Play ();
				}
            arrow.SetActive(true);
			offset = new Vector2(transform.position.x - Utility.getPositionVector2().x, transform.position.y - Utility.getPositionVector2().y);
        }


        if (detected)
        {
						drag ();
        }

		// Any touch ending triggers the return, even if this object was never grabbed.
		if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {
            detected = false;
            arrow.SetActive(false);
			test = true;
        }

    }
	void drag()
	{
		// Checked before the move, so the overlap from the previous frame's position triggers the
		// drop.
		if (gameObject.GetComponent<Collider2D> ().bounds.Intersects (Coli.GetComponent<Collider2D> ().bounds)) {
			arrow.SetActive (false);
			dripMini.SetActive (true);
			sunnyPlast.GetComponent<Collider2D> ().enabled = true;
			gameObject.SetActive (false);
		}
		transform.position = new Vector3 (offset.x + Utility.getPositionVector2 ().x, offset.y + Utility.getPositionVector2 ().y, transform.position.z);

	}
}
