/*
 * Passes the start request on to the game manager's StartGame.
 */
using UnityEngine;

public class startGamePopUp : MonoBehaviour
{
	public void startGame()
	{
		GameManager.instance.StartGame();
	}
}
