using System;
using UnityEngine;

// Starts the game at the menu and reads one command a line until the input ends or the game quits.
Example.Start(Console.WriteLine);
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Example.Do(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
}
