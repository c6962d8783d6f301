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
            if (!session.Execute(line))
                break;
        }
        return 0;
    }
}
