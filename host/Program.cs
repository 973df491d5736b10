// The start: does the Unity host's part. Loads level 0 and reads commands from standard input, one a line:
// wait S, down X Y, drag X Y, up X Y (screen points), key NAME, axis H V. The end of input ends the program.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Runtime.Load(0);
string line;
while (!Runtime.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
    switch (words.Length == 0 ? "" : words[0])
    {
        case "": break;
        case "wait": Runtime.Run(Number(1)); break;
        case "down": Runtime.Press(Number(1), Number(2)); break;
        case "drag": Runtime.Drag(Number(1), Number(2)); break;
        case "up": Runtime.Release(Number(1), Number(2)); break;
        case "key": Runtime.Key(Enum.Parse<KeyCode>(words[1])); break;
        case "axis": Runtime.Axes(Number(1), Number(2)); break;
        default: Console.WriteLine("unknown command: " + line); break;
    }
}
