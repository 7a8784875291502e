/*
 * Grows the object each frame at an accelerating rate and destroys it 0.75 seconds after Start.
 */
using System;
using UnityEngine;

public class skullAnimation : MonoBehaviour
{
	private float startTime;

	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 0.75f);
		startTime = Time.time;
	}

	private void Update()
	{
		base.transform.localScale *= 1f + 0.095f * (Time.time - startTime);
	}
}
