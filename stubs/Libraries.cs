/*
 * Stand-ins for the libraries that no registry serves here (Photon, TextMesh Pro, SteamVR):
 * CoroutineManager.cs names them in using directives and calls nothing of them, so each is an
 * empty namespace.
 */
namespace Photon.Pun { }
namespace Photon.Realtime { }
namespace TMPro { }
namespace Valve.VR { }
