/*
 * Gives this Rigidbody2D a fixed upward push of 500 on touching anything tagged "jump".
 */
using UnityEngine;

public class AddForce : MonoBehaviour {
	public float thrust;
	public Rigidbody2D rb;
	void Start () {
		rb=GetComponent<Rigidbody2D>();
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag=="jump")
		{
			rb.AddForce(new Vector2(0, 500));
		}
	}
	
}
