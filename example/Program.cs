/*
 * Reads standard input line by line, splits each line on spaces and matches the words to one
 * GameScene command. A null answer, from a success or a blank line, prints nothing; any other
 * answer is printed.
 */
using System;

// The start: loads the game's scene and turns each typed line into the player's input until the input ends.
public static class Program
{
    public static void Main()
    {
        Console.WriteLine("Commands: click NAME, tap COLUMN ROW, scroll STEPS, edit on, edit off, look.");
        var scene = new GameScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string answer = words switch
            {
                [] => null,
                ["click", var name] => scene.Click(name),
                ["tap", var column, var row] when int.TryParse(column, out int c) && int.TryParse(row, out int r) =>
                    scene.Tap(c, r),
                ["scroll", var steps] when int.TryParse(steps, out int s) => scene.Scroll(s),
                ["edit", "on"] => scene.Edit(true),
                ["edit", "off"] => scene.Edit(false),
                ["look"] => scene.Look(),
                _ => $"can't take \"{line.Trim()}\": try click NAME, tap COLUMN ROW, scroll STEPS, edit on|off or look",
            };
            if (answer != null)
            {
                Console.WriteLine(answer);
            }
        }
    }
}
