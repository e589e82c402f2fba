/*
 * Pushes this rigidbody straight up by kickforce on each collision with a Player-tagged object.
 */
using UnityEngine;

public class SoccerScript : MonoBehaviour
{
    public int kickforce;

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {

            // lift it up
            GetComponent<Rigidbody>().AddForce(Vector3.up * kickforce);

        }
        
    }
}
