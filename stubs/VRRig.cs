/*
 * Stand-in for the game's rig class, which can't be had here: a figure's body, of which the
 * project calls nothing beyond what every behaviour has.
 */
public class VRRig : UnityEngine.MonoBehaviour
{
}
