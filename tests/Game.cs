using System;
using System.IO;
using AIS;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh launch of the game, driven with the host's commands; what it prints is kept.</summary>
public class Game
{
    readonly StringWriter output = new StringWriter();

    public Game(bool launch = true)
    {
        Console.SetOut(output);
        Application.Quit();
        PlayerPrefs.DeleteAll();
        AISInAppManager.Instance = new AISInAppManager();
        AISMultiLanguageMenu.Instance.SelectLanguage("English");
        PlayAreaScript._FirstDone = false;
        InputX.enabled = true;
        if (launch) Program.Launch();
    }

    public string Output => output.ToString();

    /// <summary>Runs host commands and returns what they printed.</summary>
    public string Run(params string[] lines)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var line in lines) Program.Execute(line);
        return output.ToString().Substring(from);
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    public static Texture Texture(string name) => Get<Renderer>(name).sharedMaterial.mainTexture;

    public void ToPlayArea() => Run("send Title Action_PlayButton", "wait 1", "send LevelScreen Action_Next", "wait 4");

    public static DragableObjectViewClass View(int view) => PlayAreaScript.instance.Dragableclass[view - 1];

    /// <summary>The picture (1 to 8) that card `slot` (0 to 7) of a view holds.</summary>
    public static int Picture(int view, int slot) => View(view).SequenceOfDragableSpine[slot] + 1;

    /// <summary>Grabs the card of the slot, drops it on its own target and lets go.</summary>
    public string Place(int view, int slot)
    {
        string card = $"Card{view}_{slot + 1}";
        return Run($"send {card} OnMouseDown", $"send {card} OnTriggerEnter EmObject{view}_{Picture(view, slot)}",
            $"send {card} OnMouseUp", "wait 0.3");
    }

    public void PlaceAll(int view)
    {
        for (int slot = 0; slot < 8; slot++) Place(view, slot);
    }
}
