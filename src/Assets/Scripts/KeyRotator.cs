/*
 * A spinning key that opens its door when any collider enters its trigger. On pickup it spawns the
 * effect at itself and at the keyhole, then destroys itself, the keyhole and the door.
 */
using UnityEngine;

public class KeyRotator : MonoBehaviour
{
    public int value;
    public GameObject pickupEffect_Key;
    public GameObject KeyHole;
    public GameObject Door;

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 45, 0) * Time.deltaTime);
    }

    /// <summary>
    /// There is no tag check, so any collider entering the trigger opens the door.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        GameObject NewPickup_Key = Instantiate(pickupEffect_Key, transform.position, transform.rotation);
        NewPickup_Key.GetComponent<DestroyOverTime>().enabled = true;
        NewPickup_Key.GetComponent<AudioSource>().enabled = true;
        Destroy(this.gameObject);

        GameObject NewPickup_Key2 = Instantiate(pickupEffect_Key, KeyHole.transform.position, KeyHole.transform.rotation);
        NewPickup_Key2.GetComponent<DestroyOverTime>().enabled=true;
        NewPickup_Key2.GetComponent<AudioSource>().enabled=true;
        Destroy(KeyHole.gameObject);
        Destroy(Door.gameObject);
    }
}
