/*
 * Holds one army's move between two map points. Create records the prefab path, flip flag,
 * endpoints, and current and total travel times, and stores the straight-line distance between the
 * endpoints. Create leaves the route objects and sprite lists unset. Release empties both lists
 * and destroys m_ObjRoute.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

	public class ArmyTrip
	{
		public string m_strArmyPfabNamePath;
		public bool m_bFlipX;
		public Vector2 m_v2StartPos;
		public Vector2 m_v2EndPos;

		public GameObject m_ObjRoute;
		public GameObject m_RouteUnit;
		public GameObject m_RouteRemain;
		public List<SpriteRenderer> m_vRouteUnit = new List<SpriteRenderer> ();
		public List<SpriteRenderer> m_vRouteRemain = new List<SpriteRenderer> ();
		public float m_MaxDist;
		//主要指的是走完这段距离的总时间
		public float m_nMaxTime = 0;
		public int m_SectionNum = 0;
		public int m_SectionIndex = 0;
		public float m_nCurTime = 0;

		public static ArmyTrip Create (float nCurTime, float nMaxTime, string strArmyPfabNamePath, bool bFlipX, Vector2 v2StartPos, Vector2 v2EndPos)
		{
			ArmyTrip armyTrip = new ArmyTrip (); 
			armyTrip.m_nMaxTime = nMaxTime ;
			armyTrip.m_strArmyPfabNamePath = strArmyPfabNamePath; 
			armyTrip.m_bFlipX = bFlipX; 
			armyTrip.m_v2StartPos = v2StartPos;
			armyTrip.m_v2EndPos = v2EndPos; 
			// Straight-line length of the trip; for example, start (0,0) and end (3,4) give 5.
			armyTrip.m_MaxDist = (v2EndPos - v2StartPos).magnitude;
			armyTrip.m_SectionNum = 0;
			armyTrip.m_SectionIndex = 0;
			armyTrip.m_nCurTime = nCurTime;

			return armyTrip;
		}

		public void Release ()
		{
			m_vRouteUnit.Clear ();
			m_vRouteRemain.Clear ();
			UnityEngine.Object.Destroy (m_ObjRoute);
		}

	}
