// The host: Unity's part. It starts Main, then runs one command a line from standard input.
using System;
using System.Globalization;
using DG.Tweening;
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
