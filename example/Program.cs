// The start: does the Unity host's part for the game's scripts. It builds the scene, runs its frames
// and passes the player's commands, one a line, from standard input; after each it prints the screen.
using System;
using Example;
using UnityEngine;

Scene scene = new Scene();
MonoBehaviour.RunFrame(Scene.FRAME);
Console.WriteLine(scene.screen());
string line;
while ((line = Console.ReadLine()) != null && scene.command(line))
{
    Console.WriteLine(scene.screen());
}
