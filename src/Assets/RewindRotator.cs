using UnityEngine;

public class RewindRotator : MonoBehaviour
{
    public int value;
    public GameObject pickupEffect_Rewind;     //in Inspector


    public bool WithTip;

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0f, 45f, 0f) * Time.deltaTime);
    }


    /// <summary>
    /// Only the Player tag collects this pickup. Stars also accept PlayerRewind.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //if the pickup hits the player
        if (other.tag == "Player")
        {
            //add 1 time amount to gamemanager
            FindObjectOfType<GameManager>().AddRewind(1);

            //instantiate new pickupEffect
            GameObject effect = Instantiate(pickupEffect_Rewind, transform.position, transform.rotation);
            // The effect's timed destroy and sound are switched on only in this spawned copy, not
            // in the prefab.
            effect.GetComponent<DestroyOverTime>().enabled = true;
            effect.GetComponent<AudioSource>().enabled = true;

            if (WithTip)
            {
                GetComponent<IconTippsGO>().ScriptObject.transform.GetComponent<IconTipps>().enabled = true;
            }
            //Destroy this gameObject
            Destroy(gameObject);
        }


    }


}
