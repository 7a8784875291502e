/*
 * Holds a table of score targets per level in a singleton that is kept across scene loads. A level
 * missing from the table yields zero, which scoreTargetInit treats as a level with no target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class scoreTarget : MonoBehaviour
{
	public static scoreTarget instance;

	/// <summary>
	/// Maps a level number to its required score and is filled in setupTargets.
	/// </summary>
	private Dictionary<int, int> targets;

	private void Awake()
	{
		// A second copy destroys its GameObject, yet the lines below still run on it.
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// Built before setupTargets runs so the entries have somewhere to go; Add throws on a
		// duplicate key, so each level can appear once.
		targets = new Dictionary<int, int>();
		// Keeps this object across scene changes so that instance stays usable in later scenes.
		UnityEngine.Object.DontDestroyOnLoad(this);
		setupTargets();
	}

	private void setupTargets()
	{
		targets.Add(1, 1500);
		targets.Add(3, 1500);
		targets.Add(4, 1500);
		targets.Add(6, 1500);
		targets.Add(7, 1500);
		targets.Add(10, 1500);
		targets.Add(13, 1000);
		targets.Add(16, 1000);
		targets.Add(17, 1500);
		targets.Add(18, 3000);
		targets.Add(19, 3000);
		targets.Add(21, 3400);
		targets.Add(24, 3000);
		targets.Add(25, 6000);
		targets.Add(27, 3000);
		targets.Add(28, 4000);
		targets.Add(30, 4500);
		targets.Add(32, 3000);
		targets.Add(34, 2700);
		targets.Add(35, 3700);
		targets.Add(37, 5500);
		targets.Add(38, 5000);
		targets.Add(42, 3800);
		targets.Add(44, 8000);
		targets.Add(46, 1500);
		targets.Add(47, 1400);
		targets.Add(48, 1900);
		targets.Add(51, 1800);
		targets.Add(52, 1700);
		targets.Add(54, 5000);
		targets.Add(56, 5000);
		targets.Add(58, 3000);
		targets.Add(60, 3300);
		targets.Add(63, 3500);
		targets.Add(65, 4100);
		targets.Add(68, 9000);
		targets.Add(69, 5000);
		targets.Add(72, 4100);
		targets.Add(73, 5100);
		targets.Add(76, 5000);
		targets.Add(78, 5000);
		targets.Add(80, 4500);
		targets.Add(82, 2300);
		targets.Add(86, 4100);
		targets.Add(87, 3800);
		targets.Add(88, 5400);
		targets.Add(90, 8800);
		targets.Add(91, 10000);
		targets.Add(93, 10000);
		targets.Add(95, 9500);
		targets.Add(96, 2100);
		targets.Add(98, 5100);
		targets.Add(100, 5000);
	}

	/// <summary>
	/// Returns the target for a level, or 0 when the level has no entry; for example, level 2 is
	/// missing and gives 0, and level 25 gives 6000.
	/// </summary>
	public int getScoreTargetForLevel(int level)
	{
		if (targets.ContainsKey(level))
		{
			return targets[level];
		}
		return 0;
	}
}
