/*
 * Draws a frame-rate label in the top-left corner, refreshed by a coroutine, or shows "Pause"
 * whenever timeScale is not 1.
 */
using UnityEngine;
using System.Collections;

public class Fps : MonoBehaviour {
	
	public Color textColor = Color.white;
  
	private float count;
	private string label = string.Empty;
	private GUIStyle style = new GUIStyle();
	
	
	IEnumerator Start() {
		style.normal.textColor = textColor;
		GUI.depth = 2;
		while (true)
		{
			if(Time.timeScale==1)
			{
				yield return new WaitForSeconds(0.1f);
				// The reading comes from a single frame's deltaTime, so it is not averaged.
				count = (1f / Time.deltaTime);
				label = "FPS :" + Mathf.Round(count); 
			}
			else
			{
				label="Pause";
			}
			
			// When running, each update waits about 0.6 seconds in total; when paused, it waits
			// 0.5 seconds.
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	void OnGUI() 
	{
		GUI.Label(new Rect(5, 10, 100, 100), label, style);
	}
}
