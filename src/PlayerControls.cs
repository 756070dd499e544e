/*
 * Only supplies the ControlMode enum, which GlobalGameOptions saves as an int.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{
    public enum ControlMode { STANDARD, SIMPLIFIED }
}
