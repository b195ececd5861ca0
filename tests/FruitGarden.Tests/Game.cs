using System;
using System.IO;
using System.Linq;
using DG.Tweening;
using FruitGarden;
using UnityEngine;

/// <summary>
/// Starts the game as the host does, and levels written for a test.
/// </summary>
static class Game
{
    /// <summary>
    /// Starts the game with no tweens left from an earlier test.
    /// </summary>
    public static Main Start()
    {
        DOTween.KillAll();
        Main main = new GameObject("Main").AddComponent<Main>();
        main.Start();
        return main;
    }

    /// <summary>
    /// Starts a level from its squares, row by row: "id kinds color hp", then "cover N" for a cover of N
    /// layers or "exit" for an exit square.
    /// </summary>
    public static LevelManager Level(int width, int colorLimit, params string[] squares)
    {
        Start();
        var board = squares.Select(square =>
        {
            string[] w = square.Split(' ');
            string cover = w.Length > 5 && w[4] == "cover" ? w[5] : "0";
            return $"{{\"item\":{{\"id\":{w[0]},\"kinds\":{w[1]},\"color\":{w[2]},\"hp\":{w[3]}}},\"cover\":{{\"id\":5,\"hp\":{cover}}},\"exit\":{(square.EndsWith("exit") ? "true" : "false")}}}";
        });
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Levels/99.json"),
            $"{{\"moves\":10,\"colorLimit\":{colorLimit},\"width\":{width},\"board\":[{string.Join(",", board)}]}}");
        LevelManager.Instance.LoadLevel(99);
        return LevelManager.Instance;
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
