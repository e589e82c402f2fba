/*
 * Records a pose history and replays it backward. Each LateUpdate either pushes OrigObject's
 * position and rotation onto the front of a list or, while rewinding, pops the newest entry and
 * applies it to this transform. Rewinds start and stop on flags from the GameManager or on
 * one-frame flags from TimeSliderScript. The pelvis instance also shows the body parts shortly
 * after a rewind starts and hides them when it ends.
 */
using System.Collections.Generic;
using UnityEngine;


public class PlayerRewind: MonoBehaviour
{
    public GameObject OrigObject;

    public float recordTime = 100f;
    public bool isRewinding;
    List<PointInTimePlayer> pointsInTimePlayer;

    //extra set by RenderScript so hides after rw end is complete
    public bool isPelvis;

    public PointInTimePlayer pointInTimePlayer;
    public GameObject TimeSlider;

    //Anzeigen nach rewind
    public GameObject ThisKoerper;
    public GameObject ThisLEye;
    public GameObject ThisLLid;
    public GameObject ThisREye;
    public GameObject ThisRLid;
    public GameObject ThisTongue;
    public GameObject ThisLTeeth;
    public GameObject ThisUTeeth;
    public bool ShowAfter;
    public float RWTime;
    
    private void Start()
    {
        pointsInTimePlayer = new List<PointInTimePlayer>();
    }

    void LateUpdate()
    {
        // Runs on the first frame more than 0.1 s after StartRewind set ShowAfter, then clears
        // ShowAfter so the parts are activated only once.
        if (ShowAfter && isRewinding && Time.time-RWTime > 0.1f)        // some time after rewindStart so can be seen
        {
            ThisKoerper.SetActive(true);
            ThisLEye.SetActive(true);
            ThisLLid.SetActive(true);
            ThisREye.SetActive(true);
            ThisRLid.SetActive(true);
            ThisTongue.SetActive(true);
            ThisLTeeth.SetActive(true);
            ThisUTeeth.SetActive(true);
            ShowAfter = false;
        }


       
        // TimeSliderScript resets its flags at the top of its Update, and LateUpdate runs after
        // all Updates, so a flag it set this frame is seen here exactly once.
        if (GameObject.Find("GameManager").GetComponent<GameManager>().rwStart || TimeSlider.GetComponent<TimeSliderScript>().rwStart)
        {
            StartRewind();
            if (isPelvis)
            {
                ShowAfter = true;
                RWTime = Time.time;
                                
               

            }
        }

        if (GameObject.Find("GameManager").GetComponent<GameManager>().rwEnd || TimeSlider.GetComponent<TimeSliderScript>().rwEnd)
        {
            StopRewind();
            if (isPelvis)
            {
                ThisKoerper.SetActive(false);
                ThisLEye.SetActive(false);
                ThisLLid.SetActive(false);
                ThisREye.SetActive(false);
                ThisRLid.SetActive(false);
                ThisTongue.SetActive(false);
                ThisLTeeth.SetActive(false);
                ThisUTeeth.SetActive(false);
                
            }
        }

        // A rewind started this frame begins playback immediately, and recording pauses for the
        // whole rewind.
        if (isRewinding)
        {
            Rewind();
        }
        else
        {
            Record();
        }
    }

    void Rewind()
    {
        // Once the list is empty, the transform stays at the oldest recorded pose.
        if (pointsInTimePlayer.Count > 0)
        {
            pointInTimePlayer = pointsInTimePlayer[0];
            transform.position = pointInTimePlayer.position;
            transform.rotation = pointInTimePlayer.rotation;
            pointsInTimePlayer.RemoveAt(0);
        }
    }

    void Record()
    {
        // The check runs before the insert, so with recordTime 100 and fixedDeltaTime 0.02 the
        // list settles at 5001 entries, one per frame rather than one per physics step.
        if (pointsInTimePlayer.Count > Mathf.Round(recordTime / Time.fixedDeltaTime))
        {
            pointsInTimePlayer.RemoveAt(pointsInTimePlayer.Count - 1);
        }

        pointsInTimePlayer.Insert(0, new PointInTimePlayer(OrigObject.transform.position, OrigObject.transform.rotation));

    }

    public void StartRewind()
    {
        isRewinding = true;
    }

    public void StopRewind()
    {
        isRewinding = false;
        // Clearing discards unplayed poses so the next recording starts from the current position.
        pointsInTimePlayer.Clear();
    }

}
public class PointInTime
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 velocity;
    public Vector3 angularVelocity;


    public PointInTime(Vector3 _position, Quaternion _rotation, Vector3 _velocity, Vector3 _angularVelocity)
    {
        position = _position;
        rotation = _rotation;
        velocity = _velocity;
        angularVelocity = _angularVelocity;
    }
}

public class PointInTimePlayer
{
    public Vector3 position;
    public Quaternion rotation;


    public PointInTimePlayer(Vector3 _position, Quaternion _rotation)
    {
        position = _position;
        rotation = _rotation;

    }
}
