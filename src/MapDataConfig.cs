/// <summary>
/// Static settings; the data root path prefixes the asset names built by SpriteMapData and
/// SpriteZoneData.
/// </summary>
public class MapDataConfig
{
    public static string MapBrunshDataRootPath = string.Empty;
    public static string MapBrunshImageRootPath = string.Empty;
    public static string MapBrunshPerfab = string.Empty;
    public static int MapBrunshCreateSpeed = 10;
}
