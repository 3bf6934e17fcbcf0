/*
 * Keeps one shared instance, starts two setup coroutines on wake, and each frame replays the
 * wandering figure once a 220-second delay has passed, unless it is already showing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace peltevan
{
    public partial class UpdateBasedElfsManager : MonoBehaviour
    {
        public enum ElfType
        {
            Peaking,
            Welcome,
            Wandering
        }

        public static UpdateBasedElfsManager Instance { get; set; }
        public List<VRRig> CachedRigs = new List<VRRig>();
        public float lastWonderTime = 0f;
        public string Peaking = "C:\\Users\\Administrator\\Desktop\\push\\";
        public string Welcome = "";
        public string Wandering = "";
        public GameObject TemplateEmptyRig;
        public bool Initialized = false;

        /// <summary>
        /// Showing means the cached rig for ElfType.Wandering is there and active.
        /// </summary>
        public bool IsWondering
        {
            get
            {
                if (CachedRigs != null && CachedRigs.Count > (int)ElfType.Wandering)
                    return CachedRigs[(int)ElfType.Wandering].gameObject.activeSelf;
                return false;
            }
        }

        private void Awake()
        {
            Instance = this;
            StartCoroutine(InstantiatePlayerWhenInstanceInitialized());
            StartCoroutine(WaitAndInitializeCallSetup());
        }

        private void Update()
        {
            if (IsWondering)
                return;

            // Zero means nothing has played yet; a play at 10 s makes the next one due after 230
            // s.
            if (lastWonderTime == 0f || lastWonderTime < Time.time)
            {
                RenderElf(ElfType.Wandering);
                lastWonderTime = Time.time + 220f;
            }
        }
    }
}
