/*
 * The mod's start: BepInEx adds this plugin to a new GameObject, and its Awake sets the coroutine
 * host, the two figure managers and the menu going.
 */
using BepInEx;
using fatality.Framework.Menu;
using peltevan;
using UnityEngine;
using Untitled.Core.Scripts;

namespace fatality
{
    [BepInPlugin("security", "Security", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        /// <summary>
        /// The managers' object stays inactive until both templates are set, so that each Awake
        /// finds its template as it would find a scene's values.
        /// </summary>
        private void Awake()
        {
            gameObject.AddComponent<CoroutineManager>();
            GameObject rig = new GameObject("Rig");
            rig.SetActive(false);
            rig.AddComponent<VRRig>();
            rig.AddComponent<AudioSource>();
            GameObject elfs = new GameObject("Elfs");
            elfs.SetActive(false);
            elfs.AddComponent<UpdateBasedElfsManager>().TemplateEmptyRig = rig;
            elfs.AddComponent<ElfManager>().Elf = rig;
            elfs.SetActive(true);
            Main.RecreateMenu();
        }
    }
}
