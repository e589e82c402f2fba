/*
 * Moves Block back and forth along the line from StartPos to ZielPos at Speed, with direction
 * taken from the GameManager's currentDir. When the block passes either end, it first tells the
 * child trigger to drop any riders and then wraps the block to the opposite end.
 */
using UnityEngine;

public class MBAScript : MonoBehaviour
{
    public GameObject StartPos;
    public GameObject ZielPos;
    public GameObject Block;
    public GameObject BlockChild;
    public float Speed;

    public Vector3 StartZielVec;
    public float StartZielDist;
    public float OffsetStart;

    private float LastPlayerOff;

    // Start is called before the first frame update
    private void Start()
    {
        StartPos.transform.GetComponent<Renderer>().enabled = false;
        ZielPos.transform.GetComponent<Renderer>().enabled = false;

        Block.transform.position = StartPos.transform.position;
        Block.transform.rotation = StartPos.transform.rotation;

        StartZielVec = (ZielPos.transform.position - StartPos.transform.position).normalized;
        StartZielDist = (ZielPos.transform.position - StartPos.transform.position).magnitude;

        // OffsetStart is a fraction of the path; e.g. 0.5 with a 10-unit path starts the block 5
        // units from StartPos.
        Block.transform.position = Block.transform.position + StartZielVec * StartZielDist * OffsetStart;

        LastPlayerOff = Time.time;
    }

    private void FixedUpdate()
    {
        Block.transform.position = Block.transform.position + StartZielVec * Time.deltaTime * Speed * GameObject.Find("GameManager").GetComponent<GameManager>().currentDir;

        // Past ZielPos the distance from StartPos exceeds the path length, e.g. 10.1 > 10, and the
        // block jumps back to StartPos; the next check covers moving backward past StartPos.
        if ((Block.transform.position - StartPos.transform.position).magnitude > StartZielDist) 
        {
                     
                 
            BlockChild.GetComponent<MBAChildScript>().GetPlayerOff();

                    Block.transform.position = StartPos.transform.position;
                    LastPlayerOff = Time.time; 

        }

        if ((Block.transform.position - ZielPos.transform.position).magnitude > StartZielDist) 
        {
            
                BlockChild.GetComponent<MBAChildScript>().GetPlayerOff();
              
                   Block.transform.position = ZielPos.transform.position; 
                   LastPlayerOff = Time.time;
    
        }
    }



   
}
