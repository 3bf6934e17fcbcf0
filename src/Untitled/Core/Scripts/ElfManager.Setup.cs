/*
 * The setup parts of ElfManager: the idle pool made on wake, the startup figures' requests, and
 * the coroutine that walks a rig through a recording and hands it back to the pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using peltevan;
using UnityEngine;

namespace Untitled.Core.Scripts;

public partial class ElfManager
{
    private void Awake()
    {
        Instance = this;
        ReadyToRenderElfs = new List<VRRig>();
        foreach (UpdateBasedElfsManager.ElfType type in Enum.GetValues(typeof(UpdateBasedElfsManager.ElfType)))
            ReadyToRenderElfs.Add(Instantiate(Elf).GetComponent<VRRig>());
        CurrentRenderedElfs = new List<VRRig>();
        StartCoroutine(RenderStartupElfs());
    }

    public void RenderElf(UpdateBasedElfsManager.ElfType type)
    {
        SpawnElf(UpdateBasedElfsManager.Instance.RecordingPath(type), true, 0, true);
    }

    /// <summary>
    /// Shows the rig and moves it to each tick's position, one tick a frame; a recording is one
    /// "x y z" line a tick, and a missing file has no ticks.
    /// </summary>
    public IEnumerator InitializeElf(VRRig rig, string path, bool doSound, int soundTick, bool disableAfter)
    {
        string[] ticks = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        rig.gameObject.SetActive(true);
        for (int tick = 0; tick < ticks.Length; tick++)
        {
            float[] xyz = Array.ConvertAll(ticks[tick].Split(' '), value => float.Parse(value, CultureInfo.InvariantCulture));
            rig.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
            if (doSound && tick == soundTick)
                rig.GetComponent<AudioSource>().Play();
            yield return null;
        }
        if (disableAfter)
        {
            rig.gameObject.SetActive(false);
            if (CurrentRenderedElfs.Remove(rig))
                ReadyToRenderElfs.Add(rig);
        }
    }
}
