/*
 * Shows a one-time timed tip in a shared UI text. TimeShow seconds after Start, it writes the tip
 * in the saved language and color and activates the text's parent panel. After TimeToShow more
 * seconds, it restores the text and disables this object, which ends its Update calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTips : MonoBehaviour
{
    public Text InfoText;

    private Color OrigColor;
    private Color ShowColor;

    public float ShowColorR;
    public float ShowColorG;
    public float ShowColorB;
    public string ShowTip;
    public string ShowTipENG;
    public float TimeShow;
    public float TimeToShow;

    float StartTime;

    bool TipShown = false;

    float ShowStart;

    public int Language;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("Language")) { Language = PlayerPrefs.GetInt("Language"); }
        OrigColor = InfoText.color;
        ShowColor = InfoText.color;
        // Inspector channels are 0–255 and are divided by 255, e.g. 128 becomes about 0.502; when
        // they are exactly 255, 0, 0 the text's current color is kept.
        if (ShowColorR != 255 || ShowColorG != 0 || ShowColorB != 0)
        {
            ShowColor.r = ShowColorR / 255;
            ShowColor.g = ShowColorG / 255;
            ShowColor.b = ShowColorB / 255;
        }

        StartTime = Time.time;
        TipShown = false;
    }

    // Update is called once per frame
    private void Update()
    {
        if (Time.time - StartTime > TimeShow && !TipShown)
        {
            TipShown = true;

            // Language 1 selects ShowTip; any other value, including the default 0 when no
            // preference is saved, selects ShowTipENG.
            if (Language == 1) { InfoText.text = ShowTip; } else { InfoText.text = ShowTipENG; } 
            
            InfoText.color = ShowColor;
            InfoText.gameObject.transform.parent.gameObject.SetActive(true); //Text is in panel
            ShowStart = Time.time;
        }

        if (TipShown && Time.time - ShowStart > TimeToShow)
        {
            if (ShowColor == InfoText.color) // Nobody changed color since we posted (hence point tips)
            {
                InfoText.text = "";
                InfoText.color = OrigColor;
                InfoText.gameObject.transform.parent.gameObject.SetActive(false); //Text is in panel
            }

            gameObject.SetActive(false);
        }  
        
    }
}
