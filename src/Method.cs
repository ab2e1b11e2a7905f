/*
 * Static helpers shared by game code and Lua scripts: running Lua text, fixed platform flags,
 * timing, 2D angle and rotation math, color-tagged logging and joining strings.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class Method {
    public static object[] LuaDoString(string str)
    {
        return LuaManager.GetMainState().DoString(str, "LuaState.cs");
    }

    /// <summary>
    /// These return fixed answers rather than checking the build target; only the Android flag is
    /// true.
    /// </summary>
    public static bool IF_UNITY_IOS()
    {
        return false;
    }
    public static bool IF_UNITY_ANDROID()
    {
        return true;
    }
    public static bool IF_UNITY_EDITOR()
    {
        return false;
    }

    public static Vector2 MoveTowards(float x1, float y1, float x2, float y2, float fDist)
    {
        return Vector2.MoveTowards(new Vector2(x1, y1), new Vector2(x2, y2), fDist);
    }

    /// <summary>
    /// Shared by TimeCostBegin and TimeCostEnd, so a nested Begin overwrites the outer start time.
    /// </summary>
    static float m_fBeginTime;
    public static void TimeCostBegin()
    {
        m_fBeginTime = Time.realtimeSinceStartup;
    }

    public static float TimeCostEnd()
    {
        return Time.realtimeSinceStartup - m_fBeginTime;
    }
 
    /// <summary>
    /// Returns the direction from point 1 to point 2 in degrees counterclockwise from +x, in [0,
    /// 360). For (0,0) to (0,-1), acos(0)=π/2 gives 90, and dy&lt;0 turns it into 270. With b3D the
    /// result becomes 90 - r, measured clockwise from +y, so 270 becomes -180. Identical points
    /// return 0.
    /// </summary>
    public static float GetAngleByTwoPoint(float x1, float y1, float x2, float y2, bool b3D = false)
    {
        float dx = x2 - x1;
        float dy = y2 - y1;
        if (dx == 0 && dy == 0)
        {
            return 0;
        }
        float dp = Mathf.Sqrt(Mathf.Pow(dx, 2) + Mathf.Pow(dy, 2));
        float ap = Mathf.Acos(dx / dp);
        float r = 180 / (Mathf.PI / ap);
        if (dy < 0)
        {
            r = 180 - r + 180;
        }
        else if (dy == 0 && dx > 0)
        {
            r = 0;
        }

        if(b3D)
        {
            r = -r + 90;
        }

        return r;
    }
 
    /// <summary>
    /// Uses sin for x and cos for y, so fAngle is measured clockwise from +y, matching the b3D
    /// convention above. Angle 90 with interval 2 from (0,0) gives (2, 0), up to rounding.
    /// </summary>
    public static Vector2 GetPosByAngle(Vector2 vBeginPos, float fAngle, float fInterval)
    {
        float fSin = Mathf.Sin(Method.Rab(fAngle));
        float fCos = Mathf.Cos(Method.Rab(fAngle));
        float tempx = fInterval * fSin;
        float tempy = fInterval * fCos;
        return new Vector2(vBeginPos.x + tempx, vBeginPos.y + tempy);
    }
 
    public static float Rab(float fAngle)
    {
        return (fAngle * Mathf.PI) / 180;
    }
    public static float Angle(float fRad)
    {
        return ((fRad / Mathf.PI) * 180);
    }
    //求旋转之后的坐标
    public static Vector2 PointRotate(float px, float py, float ox, float oy, float fAngle)
    {   //px原坐标点的x，py原坐标点的y，ox围绕旋转的中心坐标x，oy围绕旋转的中心坐标y，fAngle旋转的度数
        float angle = Rab(fAngle); //三角函数是弧度制的，需将角度转换为弧度
        float x = 0;
        float y = 0;
        // Counterclockwise rotation about (ox, oy): rotating (1,0) by 90 around the origin gives
        // (0,1).
        x = (px - ox) * Mathf.Cos(angle) - (py - oy) * Mathf.Sin(angle) + ox;
        y = (py - oy) * Mathf.Cos(angle) + (px - ox) * Mathf.Sin(angle) + oy;
        return new Vector2(x, y);
    }
 
    public static void DebugLog(string strLog, string strColor = "FF4020")
    {
        LuaInterface.Debugger.Log("<color=#"+strColor+">" + strLog + "</color>"); 
        return;
    }
 
    public static string StringBuilder(List<string> strList, char sKey = '|')
    {
        string strInfo = string.Empty;
        // The separator is added only once the result is non-empty, so leading empty items leave
        // no separator. {"", "a"} gives "a", while {"a", "", "b"} gives "a||b"; an empty list
        // gives an empty string.
        for (int i = 0; i < strList.Count; i++)
        {
            if (strInfo.Length > 0)
            {
                strInfo += sKey;
            }
            strInfo += strList[i];
        }
        return strInfo;
    }
}
