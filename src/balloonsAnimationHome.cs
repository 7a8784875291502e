/*
 * Moves the object up and down between y = -721 and 647 (-721 + 1368), at speed units per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class balloonsAnimationHome : MonoBehaviour { 
	
	public int speed;
	public const int Distance = 1368;
	void Start(){
		Vector3 pos = this.transform.localPosition;
		pos.y = -721;
		this.transform.localPosition = pos;
	}
	void Update()
	{
		Vector3 pos = transform.localPosition;
		pos.y = -721+Mathf.PingPong(Time.time * speed, Distance );
		transform.localPosition = pos;
	}
}
