/*
 * A ScriptableObject listing one zone's sprite cells. GetFileName builds its asset path, so zone
 * (3,2) gives <data root>/3_2.asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

	public class SpriteZoneData : ScriptableObject
	{
		[Serializable]
		public class Cell
		{
			public Vector2 position;
			public float angle;
			public float scale;
			public short spriteId;
			public int sortingOrder;
		}
		public List<Cell> cells = new List<Cell> ();

		public static string GetFileName (int nZoonX, int nZoonY)
		{
			return string.Format ("{0}/{1}_{2}.asset", MapDataConfig.MapBrunshDataRootPath, nZoonX, nZoonY);
		}

	}
