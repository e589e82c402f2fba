/*
 * Holds a reference to one GameObject, set in the inspector.
 */
using UnityEngine;

public class IconTippsGO : MonoBehaviour
{
    public GameObject ScriptObject;
}
