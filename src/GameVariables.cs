/// <summary>
/// The state that the scripts share; static, so it outlives a scene load.
/// </summary>
public static class GameVariables
{
    public static int levelNo;
    public static int points;
    public static int bullets;
    public static int reviewCount;
    public static bool isZoom;
}
