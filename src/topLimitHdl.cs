/*
 * Ends the game as a loss when any 2D collider enters this trigger.
 */
using UnityEngine;

public class topLimitHdl : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D other)
	{
		GameManager.instance.loseGameOver();
	}
}
