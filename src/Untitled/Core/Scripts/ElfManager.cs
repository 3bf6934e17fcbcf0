/*
 * Hands out avatar copies from a pool of idle rigs. SpawnElf moves a randomly chosen idle rig into
 * the rendered list and then starts its setup coroutine. RenderStartupElfs waits for both managers
 * before it asks for the two startup figures.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Untitled.Core.Scripts;

public partial class ElfManager : MonoBehaviour
{
    public static ElfManager Instance { get; set; }

    public bool ReadyForActions { get; set; }

    public float MoveSpeed { get; set; }

    public GameObject Elf { get; set; }

    public List<VRRig> ReadyToRenderElfs;

    public List<VRRig> CurrentRenderedElfs;

    private void SpawnElf(string path, bool doSound, int soundTick, bool disableAfter)
    {
        // With no idle rig left, the request is dropped without any notice.
        if (ReadyToRenderElfs.Count == 0)
        {
            return;
        }
        // The integer Random.Range excludes its upper bound, so with three idle rigs the index is
        // 0, 1 or 2.
        VRRig rig = ReadyToRenderElfs[Random.Range(0, ReadyToRenderElfs.Count)];
        // Moving the rig between the lists stops it from being picked twice.
        ReadyToRenderElfs.Remove(rig);
        CurrentRenderedElfs.Add(rig);
        StartCoroutine(InitializeElf(rig, path, doSound, soundTick, disableAfter));
    }

    private static IEnumerator RenderStartupElfs()
    {
        while (Instance == null)
        {
            yield return new WaitForSeconds(0.1f);
        }
        // Both waits poll every 0.1 seconds, so the figures appear only once the instance and the
        // other manager are ready.
        while (!peltevan.UpdateBasedElfsManager.Instance.Initialized)
        {
            yield return new WaitForSeconds(0.1f);
        }
        Instance.RenderElf(peltevan.UpdateBasedElfsManager.ElfType.Welcome);
        Instance.RenderElf(peltevan.UpdateBasedElfsManager.ElfType.Peaking);
    }
}
