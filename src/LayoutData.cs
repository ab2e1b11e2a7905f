/*
 * Holds an integer index plus position and size values, with no behavior of its own.
 */
using UnityEngine;

public class LayoutData
{
    public int nIndex;
    public int nPosX;
    public int nPosY;
    public int nWidth;
    public int nHeight;
}
