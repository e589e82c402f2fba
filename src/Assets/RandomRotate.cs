using UnityEngine;

public class RandomRotate : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
  
        // Random.Range(-1,1)*4, rounded, gives -4..4, so each axis turns by a whole multiple of
        // 90°.
        transform.Rotate(new Vector3(90f, 0f, 0f) * Mathf.Round(Random.Range(-1f, 1f) * 4f));
        transform.Rotate(new Vector3(0f, 90f, 0f) * Mathf.Round(Random.Range(-1f, 1f) * 4f));
        transform.Rotate(new Vector3(0f, 0f, 90f) * Mathf.Round(Random.Range(-1f, 1f) * 4f));

    }

}
