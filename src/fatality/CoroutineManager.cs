/*
 * Starts and stops engine coroutines for unattached code through one static instance, which Awake
 * must set before either call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using Photon.Realtime;
using HarmonyLib;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Valve.VR;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using BepInEx;

namespace fatality
{
    public class CoroutineManager : MonoBehaviour
    {
        public static CoroutineManager instance;

        /// <summary>
        /// Each Awake overwrites instance, so the most recently awakened copy hosts every routine.
        /// </summary>
        void Awake() => instance = this;

        public Coroutine BeginCoroutine(IEnumerator coroutine)
        {
            Coroutine result = instance.StartCoroutine(coroutine);
            return result;
        }

        public void EndCoroutine(Coroutine coroutine)
        {
            // Stopping needs the handle that BeginCoroutine returned.
            instance.StopCoroutine(coroutine);
        }
    }
}
