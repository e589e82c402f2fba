/*
 * Carries riders on a moving block. While a PlayerEmpty or BombPrefab collider stays in this
 * trigger, the player controller found by name, or the bomb, is parented to this object's parent
 * so it moves with it; leaving the trigger unparents it. GetPlayerOff lets the mover detach both
 * before it teleports the block.
 */
using UnityEngine;

public class MBAChildScript : MonoBehaviour
{
    private bool Playeron = false;

    private GameObject BombOnOb;
    private bool BombOn = false;

    // Start is called before the first frame update
    private void Start()
    {
        Playeron = false;
    }

    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay runs every physics step, so the parent is reassigned repeatedly while the
        // rider stays inside.
        if (other.tag == "PlayerEmpty")
        {
            Playeron = true;
            GameObject.Find("vThirdPersonController").transform.parent = transform.parent;
        }
        if (other.tag == "BombPrefab")
        {
            BombOn = true;
            BombOnOb = other.gameObject;
            other.gameObject.transform.parent = transform.parent;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "PlayerEmpty")
        {
            Playeron = false;
            GameObject.Find("vThirdPersonController").transform.parent = null;
        }
        if (other.tag == "BombPrefab")
        {
            BombOn = false;
            other.gameObject.transform.parent = null;
            BombOnOb = null;
        }
    }

    public void GetPlayerOff()
    {
        if (Playeron)
        { 
            Playeron = false;
            GameObject.Find("vThirdPersonController").transform.parent = null;
        }
        if (BombOn)
        {
            BombOn = false;
            BombOnOb.transform.parent = null;
            BombOnOb = null;
        }
    }


}
