using System.Collections.Generic;

/// <summary>Starts the game: <c>dotnet run --project example -- [SCENE] &lt; input</c>.</summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Runner.Run(args.Length > 0 ? int.Parse(args[0]) : (int?)null, Lines());
    }

    static IEnumerable<string> Lines()
    {
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            yield return line;
        }
    }
}
