/*
 * Plays the host's part: loads the plugin as BepInEx does and sets the Welcome, Peaking and
 * Wandering recording paths from the first three arguments, as a scene's values would be set. Each
 * further argument runs that many seconds in frames of 0.1 s, or presses the menu button with that
 * text; after each, it prints what shows.
 */
using System;
using System.Globalization;
using System.Linq;
using fatality;
using fatality.Framework.Menu;
using peltevan;
using UnityEngine;
using Untitled.Core.Scripts;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
new GameObject("BepInEx_Manager").AddComponent<Plugin>();
UpdateBasedElfsManager elfs = UpdateBasedElfsManager.Instance;
elfs.Welcome = args[0];
elfs.Peaking = args[1];
elfs.Wandering = args[2];
foreach (string arg in args.Skip(3))
{
    if (float.TryParse(arg, out float seconds))
        for (int frame = 0; frame < Math.Round(seconds * 10); frame++)
            Engine.RunFrame(0.1f);
    else
        Main.PressButton(arg);
    Console.WriteLine($"{arg}: time {Time.time:0.0} s");
    foreach (VRRig rig in ElfManager.Instance.CurrentRenderedElfs)
        Console.WriteLine($"  figure at {Show(rig.transform.position)}, sound {(rig.GetComponent<AudioSource>().isPlaying ? "played" : "not played")}");
    Console.WriteLine(elfs.IsWondering ? $"  wandering figure at {Show(elfs.CachedRigs[2].transform.position)}" : "  wandering figure hidden");
    Console.WriteLine($"  menu category {Main.buttonsType}:");
    foreach (ButtonInfo button in Main.buttons[Main.buttonsType])
    {
        Color colour = GameObject.Find(button.buttonText).GetComponent<Renderer>().material.color;
        Console.WriteLine($"    {button.buttonText}: {(button.enabled ? "on" : "off")}, colour ({colour.r:0.###}, {colour.g:0.###}, {colour.b:0.###})");
    }
}

static string Show(Vector3 position) => $"({position.x}, {position.y}, {position.z})";
