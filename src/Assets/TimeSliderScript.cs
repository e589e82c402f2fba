using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Slider knob whose x position shows AktTime. When it passes ±MaxTime, it flips GameManager's
/// direction and raises the one-frame flags rwStart and rwEnd.
/// </summary>
public class TimeSliderScript : MonoBehaviour
{

    public float MaxTime;

    public float HalfPanelSize;
    public float PanelAnchor;

    public float AktTime;                       // -MaxTime ... +MaxTime
    public bool rwStart;
    public bool rwEnd;
    public Canvas MyCanvas;
    public GameObject MyPanel;

    private float LastBeep;
    private float NextBeep;
    private bool Beeped;
    private float LastRewindTime;


    // Start is called before the first frame update
    private void Start()
    {
        PanelAnchor = MyPanel.GetComponent<RectTransform>().anchorMin.x;                                     //stretch Panel geht von 15 bis 70(bei 85 in Script), also 0.15 bis 0.7
        // Example: reference width 1920 with anchor 0.15 gives 1920/2*0.7 = 672 units for MaxTime.
        HalfPanelSize = MyCanvas.GetComponent<CanvasScaler>().referenceResolution.x/2 *(1-PanelAnchor*2);                              // Panelgröße ist Reference-res*(1-2*0,15)/2 (2*0,15 abziehen und /2 damit 0 in der MITTE des Panels liegt

        // The initial time comes from where the knob sits in the scene. x = 0 means time zero.
        AktTime = transform.GetComponent<RectTransform>().anchoredPosition.x / HalfPanelSize * MaxTime;
        LastRewindTime = Time.time;                                                                         // Im RW ist der Panel=ganze Breite, anchoredPos gleichbleibend, außerhalb des neuen kleineren Panels und wirkt sich falsch auf AktTime aus
                                                                                                             // so kann nur in  LastRewindTime + 1 sec gewechselt werden

        }

    // Update is called once per frame
    private void Update()
    {
        // --------------- Aktualisieren der Zeit und Position des Schiebers ------------------------

        rwStart = false;
        // Cleared every frame. PlayerRewind reads the flags in LateUpdate, which runs after this
        // Update sets them.
        rwEnd = false;

        // With currentDir 1 or -1, time moves forward or back by one second per second.
        AktTime = AktTime + GameObject.Find("GameManager").GetComponent<GameManager>().currentDir * Time.deltaTime;

        transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(AktTime * HalfPanelSize / MaxTime, transform.GetComponent<RectTransform>().anchoredPosition.y);

        // --------------- Wenn MaxTime erreicht, Start/End Rewind auslösen und currentDir ändern  ------------------------

        if (Mathf.Abs(AktTime) > MaxTime && Time.time - LastRewindTime>1)          // Out of range and Time separtion to avoid change during RewindTime enlarging Panel
        {
            GameObject.Find("GameManager").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("GameManager").GetComponent<GameManager>().RewindClip, 0.7F);
            GameObject.Find("GameManager").GetComponent<GameManager>().ChangeDir();

            // Read after ChangeDir: -1 means a rewind has just begun, and 1 means it has ended.
            if (GameObject.Find("GameManager").GetComponent<GameManager>().currentDir == -1)
            {
                rwStart = true;
            }

            if (GameObject.Find("GameManager").GetComponent<GameManager>().currentDir == 1)
            {
                rwEnd = true;
            }
            // Restarting the one-second lockout stops the still out-of-range AktTime from flipping
            // the direction again.
            LastRewindTime = Time.time;
        }


        // --------------- Sekunden laut gegen Maximalzeit zählen- ------------------------

        if ((GameObject.Find("GameManager").GetComponent<GameManager>().currentDir == 1) && (MaxTime-AktTime<3.5) && (Mathf.Floor(AktTime + 1f - Time.deltaTime) != Mathf.Floor(AktTime + 1f)))
        {
            // last sec counted
            GameObject.Find("GameManager").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("GameManager").GetComponent<GameManager>().SecClip, 0.7F);                                      //beep sound effect
        }

        // Mirror of the forward countdown. -AktTime+1-deltaTime is last frame's value, so the
        // floors differ only when a whole second is crossed. Example with MaxTime 10: -AktTime
        // going from 7.98 to 8.01 beeps once. Only the final 3.5 s are counted.
        if ((GameObject.Find("GameManager").GetComponent<GameManager>().currentDir == -1) && (MaxTime + AktTime < 3.5) && (Mathf.Floor(-AktTime + 1f - Time.deltaTime) != Mathf.Floor(-AktTime + 1f)))
        {
            //last sec
            GameObject.Find("GameManager").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("GameManager").GetComponent<GameManager>().SecClip, 0.7F);
        }



    }
}
