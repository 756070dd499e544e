/*
 * An empty MonoBehaviour: a component type with no fields or behaviour.
 */
using UnityEngine;

public class Bicycle : MonoBehaviour
{
}
