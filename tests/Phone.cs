using System;
using System.IO;
using UnityEngine;

/// <summary>What the tests need beside the example's commands: a finger held down for one frame,
/// what the engine printed, and what an object shows.</summary>
static class Phone
{
    public static void Press(float x, float y)
    {
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
        Engine.Frame(Host.Step);
        Input.touches = new Touch[0];
    }

    public static string Output(string commands)
    {
        TextWriter output = Console.Out, log = Console.Error;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Console.SetError(printed);
        try
        {
            foreach (string command in commands.Split('\n'))
            {
                Host.Run(command);
            }
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(log);
        }
        return printed.ToString();
    }

    public static string Image(string name)
    {
        return GameObject.Find(name).GetComponent<GUITexture>().texture.name;
    }

    public static float Width(string name)
    {
        return GameObject.Find(name).GetComponent<GUITexture>().pixelInset.width;
    }
}
