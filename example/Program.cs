// The start: does the host's part that Unity plays. Loads Main_Menu, then runs the typed lines.
using System;
using UnityEngine;

Scenes.Register();
Engine.Load("Main_Menu");
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
    Scenes.Command(line);
}
