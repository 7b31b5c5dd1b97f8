// Does the host's part: loads the plug-in as BepInEx does, sets the game's audio settings and sends the game's messages.
// Usage: dotnet run --project example -- <config folder> <sfx> <music> <master> <dialog> <mute in background>
using System;
using System.Globalization;
using BepInEx;
using UnityEngine;
using WwiseVolumeController;

Paths.ConfigPath = args[0];
new WwiseVolumeControllerEntry().Load();

var audio = CellSettingsManager.SettingsData.Audio;
float Slider(int i) => float.Parse(args[i], CultureInfo.InvariantCulture);
audio.SFXVolume.Value = Slider(1);
audio.MusicVolume.Value = Slider(2);
audio.MasterVolume.Value = Slider(3);
audio.DialogVolume.Value = Slider(4);
audio.MuteInBackground.Value = bool.Parse(args[5]);

var game = new GameObject("Game");
game.AddComponent<StartMainGame>();
game.AddComponent<CellSettingsManager>();
game.SendMessage("Start");

var controller = GameObject.Find("WwiseController");
controller.SendMessage("Start");
controller.SendMessage("Update");
Print("focused");

game.SendMessage("OnApplicationFocus", false);
controller.SendMessage("Update");
Print("out of focus");

static void Print(string frame)
{
    Console.WriteLine($"After a frame {frame}:");
    foreach (var (name, value) in AkSoundEngine.ValuesByName)
    {
        Console.WriteLine($"  {name} = {value}");
    }
    foreach (var (id, value) in AkSoundEngine.ValuesById)
    {
        Console.WriteLine($"  {id} = {value}");
    }
}
