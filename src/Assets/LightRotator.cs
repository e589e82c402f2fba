using UnityEngine;

public class LightRotator : MonoBehaviour
{
    private float RSpeed;

    // Start is called before the first frame update
    private void Start()
    {
        RSpeed = 1.5f;
    }

    // Update is called once per frame
    private void Update()
    {
        // Any currentDir other than 1 turns the light backwards, at 1.5 degrees per second either
        // way.
        if (GameObject.Find("GameManager").GetComponent<GameManager>().currentDir == 1)
        {
            transform.Rotate(new Vector3(1f, 0f, 0f) * Time.deltaTime * RSpeed);

        }
        else
        {
            transform.Rotate(new Vector3(-1f, 0f, 0f) * Time.deltaTime * RSpeed);
        }
    }
}
