/*
 * Reads the face of a thrown die and reveals a matching pair of keys. ThrowState drives this: 0
 * waits for the die to fall 2 units below its starting height, and 1 waits for the Rigidbody to
 * come to rest, then picks the highest of the six markers WS1–WS6 as ThrownNumber. State 2
 * activates two keys and spawns AppearEffect at the first of them. State 3 ends the sequence for
 * good, since nothing sets the state back.
 */
using UnityEngine;

public class GambleScript : MonoBehaviour
{
    public int ThrowState;
    public int ThrownNumber;
    private float StartY;
    public GameObject WS1;
    public GameObject WS2;
    public GameObject WS3;
    public GameObject WS4;
    public GameObject WS5;
    public GameObject WS6;

    public GameObject Key1;
    public GameObject Key2;
    public GameObject Key3;
    public GameObject Key4;
    public GameObject Key5;
    public GameObject Key6;

    public GameObject AppearEffect;

    // Start is called before the first frame update
    void Start()
    {
        ThrowState = 0;
        ThrownNumber = 0;
        StartY = transform.position.y;
        // besty holds the highest marker height seen so far. It starts at -1, so only markers
        // above y = -1 can be chosen.
        besty = -1f;

        Key1.gameObject.SetActive(false);
        Key2.gameObject.SetActive(false);
        Key3.gameObject.SetActive(false);
        Key4.gameObject.SetActive(false);
        Key5.gameObject.SetActive(false);
        Key6.gameObject.SetActive(false);
    }

    private float besty;

    // Update is called once per frame
    void Update()
    {
        if(ThrowState == 0)
        {
            // The drop check keeps a die resting at its start from counting as landed. Without it,
            // state 1 would pass at once on zero velocity.
            if(transform.position.y < StartY - 2f)
            {
                ThrowState = 1;
            }
        }

        if(ThrowState == 1)
        {
            // A speed under 0.01 counts as at rest. The result is read in that same frame.
            if(this.GetComponent<Rigidbody>().velocity.magnitude < 0.01f)
            {
                ThrowState = 2;
                // Unparenting fixes the markers in world space, so they no longer follow the die's
                // transform after this point.
                WS1.transform.parent = null;
                WS2.transform.parent = null;
                WS3.transform.parent = null;
                WS4.transform.parent = null;
                WS5.transform.parent = null;
                WS6.transform.parent = null;

                // Each check uses strict "greater than" against the best so far, so a tie keeps
                // the lower number. For example, WS3 at y 1.2 and WS5 at y 1.5 give ThrownNumber
                // 5.
                if (WS1.transform.position.y > besty)
                {
                    ThrownNumber = 1;
                    besty = WS1.transform.position.y;
                }
                if (WS2.transform.position.y > besty)
                {
                    ThrownNumber = 2;
                    besty = WS2.transform.position.y;
                }
                if (WS3.transform.position.y > besty)
                {
                    ThrownNumber = 3;
                    besty = WS3.transform.position.y;
                }
                if (WS4.transform.position.y > besty)
                {
                    ThrownNumber = 4;
                    besty = WS4.transform.position.y;
                }
                if (WS5.transform.position.y > besty)
                {
                    ThrownNumber = 5;
                    besty = WS5.transform.position.y;
                }
                if (WS6.transform.position.y > besty)
                {
                    ThrownNumber = 6;
                    besty = WS6.transform.position.y;
                }
            }
        }

        if(ThrowState == 2)
        {
            // The six results fold into three pairs: 1–2 reveal Key1 and Key4, 3–4 reveal Key2 and
            // Key5, and 5–6 reveal Key3 and Key6. A ThrownNumber left at 0 falls in the first
            // branch.
            if (ThrownNumber <= 2)
            {
                Key1.gameObject.SetActive(true);
                Key4.gameObject.SetActive(true);

                GameObject NewAppear = Instantiate(AppearEffect, Key1.gameObject.transform.position, Key1.gameObject.transform.rotation);
                NewAppear.GetComponent<DestroyOverTime>().enabled = true;
                NewAppear.GetComponent<AudioSource>().enabled = true;
            }

            if (ThrownNumber > 2 && ThrownNumber <= 4)
            {
                Key2.gameObject.SetActive(true);
                Key5.gameObject.SetActive(true);

                GameObject NewAppear = Instantiate(AppearEffect, Key2.gameObject.transform.position, Key2.gameObject.transform.rotation);
                NewAppear.GetComponent<DestroyOverTime>().enabled = true;
                NewAppear.GetComponent<AudioSource>().enabled = true;
            }

            if (ThrownNumber > 4)
            {
                Key3.gameObject.SetActive(true);
                Key6.gameObject.SetActive(true);

                GameObject NewAppear = Instantiate(AppearEffect, Key3.gameObject.transform.position, Key3.gameObject.transform.rotation);
                NewAppear.GetComponent<DestroyOverTime>().enabled = true;
                NewAppear.GetComponent<AudioSource>().enabled = true;
            }

            // Moving to state 3 makes the reveal and effect spawn run only once.
            ThrowState = 3;
        }
    }
}
