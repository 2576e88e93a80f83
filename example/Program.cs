using System;

// Builds the scene, then plays one typed command a line until the input ends.
Game game = new Game();
Console.WriteLine(Game.help);
string line;
while ((line = Console.ReadLine()) != null)
    game.Run(line);
