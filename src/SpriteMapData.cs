/*
 * A ScriptableObject that splits the map into equal rectangular zones from an origin, along with a
 * brush list. Create loads it from the configured data root. GetZone maps a point to zone
 * coordinates, and ZonePosToID and ZoneIDToPos pack and unpack those coordinates in one int.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

	public class SpriteMapData : ScriptableObject
	{
		[Serializable]
		public class Brush
		{
			public string spriteName;
			public int sortingLayerIndex;
		}
		public Vector2 origin;
		public int zoneRow; //zone 行数
		public int zoneColumn; //zone 列数
		public int zoneWidth;
		public int zoneHeight;
		public List<Brush> brushes = new List<Brush> ();

		public static SpriteMapData Create ()
		{
			string fileName = string.Format ("{0}/sprite.map.asset", MapDataConfig.MapBrunshDataRootPath);

			return Resource.Instance.Load<SpriteMapData> (fileName); 
		}

		public void GetZone (float fX, float fY, ref int nZoneX, ref int nZoneY)
		{
			// Y counts downward from the origin. For example, with origin (0,100) and zones 10 by
			// 10, the point (35,75) gives zone (3,2); the int cast truncates toward zero.
			nZoneX = (int)((fX - origin.x) / zoneWidth);
			nZoneY = (int)((origin.y - fY) / zoneHeight);
		}

		//这里拿到整张地图的 ZoneX,ZoneY 拿到区域ID
		public int ZonePosToID (int nZoneX, int nZoneY)
		{
			// Y goes in the high 16 bits and X in the low 16 bits; for example, X=3 and Y=2 give
			// 131075.
			return nZoneY << 16 | nZoneX;
		}


		// 这里是根据上面说到的ID，推区域左上角点位的值
		public void ZoneIDToPos (int nID, ref int nZoneX, ref int nZoneY)
		{
			nZoneX = nID & 0xffff;
			nZoneY = nID >> 16;
		}

	}
