/// <summary>
/// Chooses edge tile IDs for one map cell from its packed grid value. GetRouteEdge checks three
/// neighbours on each of four sides and counts how many share the cell's value. It then turns that
/// count, and which neighbours matched, into one ID per side through the lookup tables. The scratch
/// arrays edgeFlags and edgeBytes are static, so every call shares them, and each call that passes
/// the empty-cell check resets them first.
/// </summary>
public class MapLogic
{
    /// <summary>
    /// IDs for a side none of whose three neighbours match, indexed up, right, down, left.
    /// </summary>
    static int[] Edge0IDs = new int[] { 92, 122, 102, 112 };

    //1的边界图案对照表：八边形的四条边的某一个顶点和另外两个顶点的连线构成的图案
    static int[,] Edge1IDs = new int[,] {
        { 12, 132, 32 },    //up
        { 41, 131, 11 },    //right
        { 21, 132, 42 },    //down
        { 31, 131, 22 }     //left
    };

    //2的边界图案对照表：八边形的四条边的中心点的俩侧的图案
    static int[,] Edge2IDs = new int[,] { 
        { 73, 52, 83 },     //up
        { 51, 82, 61 },     //right
        { 81, 62, 71 },     //down
        { 63, 72, 53 }      //left
    };

    //边界坐标偏移
    static int[,] EdgeCoords = new int[,] {
        {0, -1, 1, -1, 1, 0},   //up
        {1, 0, 1, 1, 0, 1},     //right
        {0, 1, -1, 1, -1, 0},   //down
        {-1, 0, -1, -1, 0, -1}  //left
    };

    /// <summary>
    /// Only Num is used, as the side count 4; the loops index sides 0 to 3, not by these member
    /// values.
    /// </summary>
    enum EdgeDir
    {
        Up = 1,
        Right = 2,
        Down = 3,
        Left = 4,
        Num = 4
    }

    /// <summary>
    /// edgeFlags holds the match count per side, and edgeBytes holds which of that side's three
    /// neighbours matched.
    /// </summary>
    static int[] edgeFlags = new int[4];
    static bool[,] edgeBytes = new bool[4, 3];

    public static void GetRouteEdge(int M, int N, MapData mapData, ref int nUp, ref int nRight, ref int nDown, ref int nLeft,
                                                                                ref bool bUpOffset, ref bool bRightOffset, ref bool bDownOffset, ref bool bLeftOffset)
    {
        // A cell with value 0 returns at once and leaves all eight ref outputs as the caller
        // passed them.
        int nCurData = mapData.GetGridData(M, N);        

        if (nCurData == 0)
        {
            return;
        }

        // Every output is reset here, so a side that no branch below assigns comes out as 0. This
        // happens when all three neighbours match.
        nUp = 0;
        nRight = 0;
        nDown = 0;
        nLeft = 0;
        bUpOffset = true;
        bRightOffset = true;
        bDownOffset = true;
        bLeftOffset = true;

        //每个层数据每次计算前都是干净无脏数据的
        for (int i = 0; i < (int)(EdgeDir.Num) ; i++)
        {
            edgeFlags[i] = 0;

            //每次计算前都重置为false
            for (int j = 0; j < 3; j++)
            {
                edgeBytes[i, j] = false;
            }
        }

        // Row i of EdgeCoords holds three (dM, dN) pairs. Up checks (M, N-1), (M+1, N-1), (M+1,
        // N), so each side walks from its straight neighbour, through a corner, to the next side's
        // neighbour.
        for (int i = 0; i < (int)(EdgeDir.Num); i++)
        {
            int nIndex = 0;
            for (int j = 0; j < 3; j++)
            {
                int nAdjM = EdgeCoords[i, j * 2] + M;
                int nAdjN = EdgeCoords[i, j * 2 + 1] + N;

                // Neighbours outside the row read as 0 and so never match, because nCurData is
                // nonzero here.
                if (mapData.GetGridData(nAdjM, nAdjN) == nCurData)
                {
                    edgeBytes[i, j] = true;
                    nIndex++;
                }
            }

            //nIndex数量代表有几个格子有数据
            edgeFlags[i] = nIndex;
        }

        for (int i = 0; i < (int)(EdgeDir.Num); i++)
        {
            if (edgeFlags[i] == 0)
            {
                if (i == 0)
                {
                    nUp = Edge0IDs[i];
                }
                else if (i == 1)
                {
                    nRight = Edge0IDs[i];
                }
                else if (i == 2)
                {
                    nDown = Edge0IDs[i];
                }
                else if (i == 3)
                {
                    nLeft = Edge0IDs[i];
                }
                continue;
            }
            else if (edgeFlags[i] == 1)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (edgeBytes[i, j])
                    {
                        if (!(j == 1 && (i == 0 || i == 3)))
                        {
                            if (i == 0)
                            {
                                nUp = Edge1IDs[i, j];
                            }
                            else if (i == 1)
                            {
                                nRight = Edge1IDs[i, j];
                            }
                            else if (i == 2)
                            {
                                nDown = Edge1IDs[i, j];
                            }
                            else if (i == 3)
                            {
                                nLeft = Edge1IDs[i, j];
                            }
                        }

                        // All four offset flags were already set true above, and this block only
                        // assigns true, so they come back true from every call that reaches the
                        // loops.
                        if (j == 1)
                        {
                            if (i == 1 || i == 2)
                            {
                                if (i == 0)
                                {
                                    bUpOffset = true;
                                }
                                else if (i == 1)
                                {
                                    bRightOffset = true;
                                }
                                else if (i == 2)
                                {
                                    bDownOffset = true;
                                }
                                else if (i == 3)
                                {
                                    bLeftOffset = true;
                                }
                            }
                        }

                        break;
                    }
                }
                continue;
            }
            else if (edgeFlags[i] == 2)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (!edgeBytes[i, j])
                    {
                        if (i == 0)
                        {
                            nUp = Edge2IDs[i, j];
                        }
                        else if (i == 1)
                        {
                            nRight = Edge2IDs[i, j];
                        }
                        else if (i == 2)
                        {
                            nDown = Edge2IDs[i, j];
                        }
                        else if (i == 3)
                        {
                            nLeft = Edge2IDs[i, j];
                        }

                        break;
                    }
                }
                continue;
            }
        }
    }
}
