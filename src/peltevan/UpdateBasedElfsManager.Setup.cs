/*
 * The setup and replay parts of UpdateBasedElfsManager: one cached rig per figure type, the flag
 * that tells ElfManager the rigs are ready, and the replay of a figure's recording.
 */
using System;
using System.Collections;
using UnityEngine;
using Untitled.Core.Scripts;

namespace peltevan
{
    public partial class UpdateBasedElfsManager
    {
        /// <summary>
        /// The recording path of a figure type: the field named like it.
        /// </summary>
        public string RecordingPath(ElfType type) => type switch
        {
            ElfType.Peaking => Peaking,
            ElfType.Welcome => Welcome,
            _ => Wandering,
        };

        private IEnumerator InstantiatePlayerWhenInstanceInitialized()
        {
            while (Instance == null)
            {
                yield return new WaitForSeconds(0.1f);
            }
            foreach (ElfType type in Enum.GetValues(typeof(ElfType)))
                CachedRigs.Add(Instantiate(TemplateEmptyRig).GetComponent<VRRig>());
        }

        /// <summary>
        /// Waits at least once, so that whoever created the manager can set the recording paths in
        /// the same frame before the startup figures play.
        /// </summary>
        private IEnumerator WaitAndInitializeCallSetup()
        {
            do
            {
                yield return new WaitForSeconds(0.1f);
            }
            while (CachedRigs.Count < Enum.GetValues(typeof(ElfType)).Length);
            Initialized = true;
        }

        private void RenderElf(ElfType type)
        {
            if (CachedRigs.Count > (int)type)
                StartCoroutine(ElfManager.Instance.InitializeElf(CachedRigs[(int)type], RecordingPath(type), true, 0, true));
        }
    }
}
