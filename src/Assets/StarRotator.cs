using UnityEngine;

public class StarRotator : MonoBehaviour
{
    public int value;
    public GameObject pickupEffect_Star;     //in Inspector


    public bool WithTip;

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0f, 45f, 0f) * Time.deltaTime);
    }


    /// <summary>
    /// Both the player and its rewind copy can collect stars.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //if the star hits the player
        if (other.tag == "Player" || other.tag == "PlayerRewind")
        {
            //add 1 star point to gamemanager star counter of Player=-1
            FindObjectOfType<GameManager>().AddStar(-1);

            //instantiate new pickupEffect
            GameObject effect = Instantiate(pickupEffect_Star, transform.position, transform.rotation);
            // The effect's timed destroy and sound are enabled only on the spawned instance.
            effect.GetComponent<DestroyOverTime>().enabled = true;
            effect.GetComponent<AudioSource>().enabled = true;

            if (WithTip)
            {
                GetComponent<IconTippsGO>().ScriptObject.transform.GetComponent<IconTipps>().enabled = true;
            }
            // The star is removed right after counting so it cannot be collected again.
            Destroy(gameObject);
        }
      

    }

}
