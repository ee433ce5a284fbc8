// The host's part: builds the scenes that the engine would load, loads the menu and plays the
// game from commands typed one a line (see Commands).
using System;
using System.Text;
using UnityEngine;

Console.OutputEncoding = Encoding.UTF8;
Console.InputEncoding = Encoding.UTF8;
Engine.Output = Console.WriteLine;
Scenes.Register();
Engine.LoadScene(0);
Engine.Step();
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
