// The start: does the host's part (what the Unity player and the scene files would do) and
// reads the console commands from standard input.
public static class Program
{
    public static int Main(string[] args)
    {
        Session session = new Session(System.Console.Out);
        session.Start(System.Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? "persistent");
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            try
            {
                if (!session.Execute(line))
                    return 0;
            }
            catch (System.Exception ex)
            {
                // As in the player, an exception raised in an event handler is logged and the game goes on.
                UnityEngine.Engine.LogException(ex);
            }
        }
        // The end of input closes the player, as "quit" does.
        session.Execute("quit");
        return 0;
    }
}
