/*
 * Spins this object about its Y axis at Rspeed degrees per second, reversing whenever the
 * GameManager's currentDir is not 1.
 */
using UnityEngine;

public class MBRotateScript : MonoBehaviour
{
    public float Rspeed;

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("GameManager").GetComponent<GameManager>().currentDir == 1)
        {
            transform.Rotate(new Vector3(0f, 1f, 0f) * Time.deltaTime * Rspeed);

        }
        else
        {
            transform.Rotate(new Vector3(0f, 1f, 0f) * Time.deltaTime * -Rspeed);
        }


    }
}
