/*
 * Writes a small binary map and two sprite-map assets into one bundle, registers them in the
 * resource config, and reads them back through MapData, MapLogic, SpriteMapData, SpriteZoneData
 * and ArmyTrip. ReadMap must call the Read methods in the same order MapBytes writes the header,
 * since each read moves on through the data; the offset after the header becomes MapDataStart,
 * from which the grid lookups count.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Map data read from bundles.
public class MapDataTests
{
    // A 5x5 grid at 2 bits a cell: value 1 at (2,1), (3,1), (2,2), (3,2), (3,3), the rest 0; then
    // four cells at 4 bits.
    static byte[] MapBytes()
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        w.Write(5);
        w.Write(5);
        w.Write(1.5f);
        w.Write((short)7);
        byte[] name = System.Text.Encoding.UTF8.GetBytes("map01");
        w.Write(name.Length);
        w.Write(name);
        // This byte is read back as BitPower.
        w.Write((byte)2);
        // 25 cells at 2 bits are 50 bits, rounded up to these 7 bytes; the 2 bytes after them hold
        // the 4-bit cells.
        w.Write(new byte[] { 0x00, 0x40, 0x01, 0x05, 0x10, 0x00, 0x00 });
        w.Write(new byte[] { 0xA5, 0x0F });
        return ms.ToArray();
    }

    static void InitMapBundle()
    {
        TestEnv.WriteBundle(Application.streamingAssetsPath + "/AssetBundle/map_data",
            "Assets/Map/map01.bytes", MapBytes(),
            "Assets/Map/sprite.map.asset", "{\"type\":\"SpriteMapData\",\"origin\":{\"x\":0,\"y\":512},\"zoneRow\":2,\"zoneColumn\":3,\"zoneWidth\":256,\"zoneHeight\":256,\"brushes\":[{\"spriteName\":\"grass\",\"sortingLayerIndex\":1}]}",
            "Assets/Map/3_4.asset", "{\"type\":\"SpriteZoneData\",\"cells\":[{\"position\":{\"x\":3,\"y\":4},\"angle\":90,\"scale\":2,\"spriteId\":5,\"sortingOrder\":6}]}");
        Resource.Instance.ReleaseAll();
        TestEnv.InitResources(TestEnv.Config(1, TestEnv.Row(0, "map_data", ResType.Other, "Assets/Map/map01.bytes|Assets/Map/sprite.map.asset|Assets/Map/3_4.asset")));
        // The root path is set so the zone asset named by GetFileName(3,4) is found in this
        // bundle.
        MapDataConfig.MapBrunshDataRootPath = "Assets/Map";
    }

    static MapData ReadMap()
    {
        MapData map = new MapData();
        // ReadData gives true once the bytes are loaded; an empty path gives false, as checked at
        // the end of the next test.
        Assert.True(map.ReadData("Assets/Map/map01.bytes"));
        map.MapSizeM = map.ReadInt();
        map.MapSizeN = map.ReadInt();
        map.GridSizeW = map.ReadFloat();
        Assert.Equal(7, map.ReadShort());
        Assert.Equal("map01", map.ReadString());
        map.BitPower = map.ReadByte();
        map.MapDataStart = map.GetOffset();
        return map;
    }

    [Fact]
    public void MapDataReadsHeaderAndGridValues()
    {
        InitMapBundle();
        MapData map = ReadMap();

        Assert.Equal(5, map.MapSizeM);
        Assert.Equal(1.5f, map.GridSizeW);
        Assert.Equal(1, map.GetGridData(2, 1));
        Assert.Equal(1, map.GetGridData(3, 3));
        Assert.Equal(0, map.GetGridData(1, 1));
        // The 4-bit cells begin right after the 7 bytes of the 2-bit grid; this overload takes a
        // byte offset, a cell index and a bit width.
        int nFour = map.MapDataStart + 7;
        Assert.Equal(new int[] { 5, 10, 15, 0 }, new int[] { map.GetGridData(nFour, 0, 4), map.GetGridData(nFour, 1, 4), map.GetGridData(nFour, 2, 4), map.GetGridData(nFour, 3, 4) });
        Assert.False(new MapData().ReadData(""));
    }

    [Fact]
    public void RouteEdgesFollowTheMatchingNeighbours()
    {
        InitMapBundle();
        MapData map = ReadMap();
        int nUp = -1, nRight = -1, nDown = -1, nLeft = -1;
        bool bUp = false, bRight = false, bDown = false, bLeft = false;

        // Up has 3 matches, right 2, down 0 and left 1.
        MapLogic.GetRouteEdge(2, 2, map, ref nUp, ref nRight, ref nDown, ref nLeft, ref bUp, ref bRight, ref bDown, ref bLeft);
        Assert.Equal(new int[] { 0, 61, 102, 22 }, new int[] { nUp, nRight, nDown, nLeft });
        Assert.True(bUp && bRight && bDown && bLeft);

        // A cell of value 0 leaves the outputs as they were.
        nUp = nRight = nDown = nLeft = -1;
        bUp = false;
        // Cell (0,0) holds 0, so none of the outputs should change.
        MapLogic.GetRouteEdge(0, 0, map, ref nUp, ref nRight, ref nDown, ref nLeft, ref bUp, ref bRight, ref bDown, ref bLeft);
        Assert.Equal(new int[] { -1, -1, -1, -1 }, new int[] { nUp, nRight, nDown, nLeft });
        Assert.False(bUp);
    }

    [Fact]
    public void SpriteMapZonesAndArmyTrip()
    {
        InitMapBundle();
        SpriteMapData spriteMap = SpriteMapData.Create();
        Assert.Equal("grass", spriteMap.brushes[0].spriteName);
        int nZoneX = 0, nZoneY = 0;
        // With zones 256 wide starting at x 0, x 600 falls in column 2.
        spriteMap.GetZone(600, 100, ref nZoneX, ref nZoneY);
        Assert.Equal(2, nZoneX);
        Assert.Equal(1, nZoneY);
        int nID = spriteMap.ZonePosToID(nZoneX, nZoneY);
        // 65538 is 1·65536 + 2, so the id keeps zone y above the low 16 bits and zone x in them;
        // ZoneIDToPos recovers both.
        Assert.Equal(65538, nID);
        nZoneX = nZoneY = 0;
        spriteMap.ZoneIDToPos(nID, ref nZoneX, ref nZoneY);
        Assert.Equal(2, nZoneX);
        Assert.Equal(1, nZoneY);

        SpriteZoneData zone = Resource.Instance.Load<SpriteZoneData>(SpriteZoneData.GetFileName(3, 4));
        Assert.Equal(new Vector2(3, 4), zone.cells[0].position);
        Assert.Equal(5, zone.cells[0].spriteId);

        ArmyTrip trip = ArmyTrip.Create(1, 10, "army", true, new Vector2(0, 0), new Vector2(3, 4));
        // The straight distance from (0,0) to (3,4) is 5.
        Assert.Equal(5.0f, trip.m_MaxDist);
        trip.m_ObjRoute = new GameObject();
        trip.Release();
        // One frame lets the destroy issued by Release take effect, after which Unity's == reports
        // the route object as null.
        TestEnv.Frames(1);
        Assert.True(trip.m_ObjRoute == null);
    }
}
