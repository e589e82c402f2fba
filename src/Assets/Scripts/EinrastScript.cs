/*
 * Snaps a dice object onto this trigger's position once it comes within DistThres, and squares its
 * rotation so each Euler angle becomes a multiple of 90 degrees. OnTriggerEnter claims the first
 * object tagged "DicePrefeab" as RastObject, and only while no other object is held. OnTriggerStay
 * does the snap, then clears RastObject so a later dice can be claimed.
 */
using UnityEngine;


public class EinrastScript : MonoBehaviour
{
    public GameObject EinrastGO;
    public GameObject RastObject;
    public float DistThres;

    private Vector3 RastObjEuler;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "DicePrefeab" && RastObject == null)
        {
            RastObject = other.gameObject;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (RastObject != null && other.gameObject == RastObject)
        {
            if((transform.position - other.gameObject.transform.position).magnitude < DistThres)
            {
                RastObjEuler = other.gameObject.transform.rotation.eulerAngles;
                // Each angle is rounded to the nearest quarter turn. For example, 100 becomes
                // round(1.11)*90 = 90, and 350 becomes round(3.89)*90 = 360.
                Vector3 OrtoEuler = new Vector3(Mathf.Round(RastObjEuler.x / 90) * 90, Mathf.Round(RastObjEuler.y / 90) * 90, Mathf.Round(RastObjEuler.z / 90) * 90);
                other.gameObject.transform.position = transform.position;
                other.gameObject.transform.rotation = Quaternion.Euler(OrtoEuler.x, OrtoEuler.y, OrtoEuler.z);
                RastObject = null;
            }
        }
    }
}
