/*
 * Turns a hidden star on when something enters this trigger. The star gets ActiveMaterial, its
 * collider and a matching particle color, a pickup effect is spawned, and this trigger object
 * destroys itself.
 */
using UnityEngine;

public class StarAppearScript : MonoBehaviour
{
    private bool StarActive;
    public GameObject MyStar;
    public Material ActiveMaterial;
    public GameObject pickupEffect_starAppear;     //in Inspector

    private ParticleSystem ps;

    void Start()
    {
        StarActive = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        // StarActive stays false until this object is destroyed in the same call, so any collider
        // entering, not only the player, triggers it.
        if (other.tag == "Player" || !StarActive)
        {
            //  Star appears in CurrentColor

            MyStar.GetComponent<MeshRenderer>().material = ActiveMaterial;
            MyStar.GetComponent<SphereCollider>().enabled = true;

            // Particle System same color

            ps = MyStar.transform.Find("StarShine").GetComponent<ParticleSystem>();
            ParticleSystem.MainModule ma = ps.main;
            ma.startColor = ActiveMaterial.color;


            StarActive = true;

            GameObject effect = Instantiate(pickupEffect_starAppear, transform.position, transform.rotation);
            effect.GetComponent<DestroyOverTime>().enabled = true;
            effect.GetComponent<AudioSource>().enabled = true;
            Destroy(gameObject);
        }

    }
}
