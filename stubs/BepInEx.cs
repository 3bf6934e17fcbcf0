/*
 * Stand-in for the BepInEx mod loader, which can't be had here: the base class of a plugin and the
 * attribute that names it. The loader adds each plugin to a new GameObject; example/ plays that
 * part.
 */
using System;
using UnityEngine;

namespace BepInEx
{
    public class BaseUnityPlugin : MonoBehaviour
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }
}
