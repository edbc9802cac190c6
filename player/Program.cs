// The start: loads StartScene, prints the screen, then reads one command a line from standard
// input (press NAME, click X Z) and prints the screen after each.
using System;

Host.Start();
Console.Write(Host.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (Console.IsInputRedirected && words.Length > 0)
    {
        Console.WriteLine("> " + line.Trim());
    }
    bool done = false;
    if (words.Length == 2 && words[0] == "press")
    {
        done = Host.Press(words[1]);
    }
    else if (words.Length == 3 && words[0] == "click" && int.TryParse(words[1], out int x) && int.TryParse(words[2], out int z))
    {
        done = Host.Click(x, z);
    }
    else if (words.Length > 0)
    {
        Console.WriteLine("commands: press NAME, click X Z");
    }
    if (done)
    {
        Console.Write(Host.Screen());
    }
}
