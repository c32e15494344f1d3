// The host: plays the Unity player's part. `dotnet run --project host -- SCENE ACTION...`
using System.Linq;

public static class Program
{
    static readonly string[] SceneNames = { "Menu", "Game", "Climb", "Demo" };

    public static void Main(string[] args)
    {
        bool named = args.Length > 0 && SceneNames.Contains(args[0]);
        Player.Start(named ? args[0] : "Menu");
        Player.Run(args.Skip(named ? 1 : 0).ToArray());
    }
}
