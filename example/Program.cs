// The start: the host's part for the game's scripts on the stand-in for Unity's engine. It builds the
// scenes in code, loads "mainMenu" and plays one command a line from standard input, printing the
// screen after each, until the input ends or the game quits.
using System;
using UnityEngine;

Game.RealTime = true;
Game.Begin();
Console.Write(Game.Screen());
string line;
while (!Engine.Quitting && (line = Console.ReadLine()) != null)
{
    try
    {
        Game.Run(line);
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("? " + e.Message);
        continue;
    }
    Console.WriteLine("> " + line);
    Console.Write(Game.Screen());
}
