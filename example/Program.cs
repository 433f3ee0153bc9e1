// Plays the game from a terminal: loads the main menu, then runs the typed commands, one a line,
// until the input ends.
using System;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene(0);
Commands.Frame();
Console.WriteLine(Commands.Help);
string line;
while ((line = Console.ReadLine()) != null)
    Commands.Run(line);
