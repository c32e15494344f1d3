/// <summary>
/// Names of the background music tracks for the menus and the ending.
/// </summary>
public struct GameBGMS
{
    public static readonly string Menu = "Menu02";
    public static readonly string Menu2 = "Menu03";
    public static readonly string End = "end_bgm";
}
