/*
 * Shows a tip once when the component starts. It picks the German or English text by the stored
 * Language, optionally recolours the shared InfoText, and shows its parent panel. Update hides it
 * again after TimeToShow seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconTipps : MonoBehaviour
{
    public Text InfoText;
    Color OrigColor;
    Color ShowColor;
    public float ShowColorR;
    public float ShowColorG;
    public float ShowColorB;
    public string ShowTip;
    public string ShowTipENG;
    public float TimeToShow;
    private float ShowStart;

    public int Language;

    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.HasKey("Language"))
        {
            Language = PlayerPrefs.GetInt("Language");
        }

        OrigColor = InfoText.color;
        ShowColor = InfoText.color;
        // The triple 255, 0, 0 keeps the text's own colour. Any other 0–255 triple replaces red,
        // green and blue and keeps alpha. For example, 0, 128, 255 gives about (0, 0.502, 1).
        if(ShowColorR != 255f || ShowColorG != 0f  || ShowColorB != 0f)
        {
            ShowColor.r = ShowColorR / 255;
            ShowColor.g = ShowColorG / 255;
            ShowColor.b = ShowColorB / 255;
        }

        if(Language == 1)
        {
            InfoText.text = ShowTip;
        }
        else
        {
            InfoText.text = ShowTipENG;
        }

        
        InfoText.color = ShowColor;
        InfoText.gameObject.transform.parent.gameObject.SetActive(true);
        ShowStart = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time - ShowStart > TimeToShow)
        {
            // The tip is cleared only if the text still has this tip's colour. If something else
            // has recoloured it since, this tip leaves the text alone.
            if(ShowColor == InfoText.color)
            {
                InfoText.text = string.Empty;
                InfoText.color = OrigColor;
                InfoText.gameObject.transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
