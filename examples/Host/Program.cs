// The host: Unity's part. It starts Main, then runs one command a line from standard input.
using System;
using System.Globalization;
using DG.Tweening;
using FruitGarden;
using UnityEngine;

Main main = new GameObject("Main").AddComponent<Main>();
main.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string rest = words.Length > 1 ? words[1] : "";
    try
    {
        switch (words[0])
        {
            case "lua":
                main.lua.DoString(rest);
                break;
            case "wait":
                for (int i = 0; i < Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 30); i++) DOTween.ManualUpdate(1 / 30f, 1 / 30f);
                break;
            case "level":
                LevelManager.Instance.LoadLevel(int.Parse(rest));
                break;
            case "eliminate":
                string[] at = rest.Split(' ');
                LevelManager manager = LevelManager.Instance;
                manager.SpecialEliminate(manager.squares[int.Parse(at[0]), int.Parse(at[1])], Enum.Parse<EliminateType>(at[2]), null, true);
                break;
            case "turn":
                LevelManager.Instance.NextTurn();
                break;
            case "board":
                Console.WriteLine($"moves {LevelManager.Instance.data.moves}, state {LevelManager.Instance.GameState}");
                foreach (Square s in LevelManager.Instance.squares)
                    Console.WriteLine($"{s.row},{s.col}: {Describe(s.MiddleItem)}{(s.CoverItem ? ", cover " + Describe(s.CoverItem) : "")}{(s.isExit ? ", exit" : "")}");
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
}

static string Describe(Item item) =>
    item ? $"id {item.baseData.id} kinds {item.kinds} colour {item.color} life {item.life} sprite {item.itemRender.sprite.name}" : "empty";
