/*
 * Asset listing the patterns available from the start, reached through a static instance loaded on
 * demand from Resources.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "StartingUnlocks", menuName = "Dressmaker/Starting Unlocks")]
public class StartingUnlocks : ScriptableObject
{
	public List<GarmentComponent> patterns = new List<GarmentComponent>();

	private static StartingUnlocks _instance;
	public static StartingUnlocks Instance
	{
		get
		{
			// Unity's overloaded == also treats a destroyed asset as null, so the asset is
			// reloaded then.
			if (_instance == null)
			{
				_instance = Resources.Load<StartingUnlocks>("Data/StartingUnlocks");
			}
			return _instance;
		}
	}
}
