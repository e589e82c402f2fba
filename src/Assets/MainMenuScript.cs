/*
 * Drives the main menu's settings through PlayerPrefs. Start restores language, music and
 * progress, writes defaults for any key not yet saved, and sets the toggles and label texts to
 * match. SwitchMusic and SwitchLanguage read their toggles' current state and persist it, and
 * QuitGame closes the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour
{
    public GameObject MusicToggle;
    public GameObject MusicLabel;
    public GameObject QuitLabel;
    public GameObject CreditText;

    public int LevelsComp;

    public GameObject GERToggle;
    public GameObject ENGToggle;

    public int Language;

    // Start is called before the first frame update
    private void Start()
    {
        // Shows and frees the cursor so the menu can be clicked.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        if (PlayerPrefs.HasKey("Language"))
        {
            Language = PlayerPrefs.GetInt("Language");
            // Language 1 is German; any other saved value, such as the 2 written by
            // SwitchLanguage, gives English labels.
            if (Language == 1)
            {
                GERToggle.gameObject.GetComponent<Toggle>().isOn = true;
                ENGToggle.gameObject.GetComponent<Toggle>().isOn = false;

                MusicLabel.GetComponent<Text>().text = "Musik";
                QuitLabel.GetComponent<Text>().text = "Ende";
                CreditText.GetComponent<Text>().text = "von Sam Sample \n www.music.example";
            }
            else
            {
                GERToggle.gameObject.GetComponent<Toggle>().isOn = false;
                ENGToggle.gameObject.GetComponent<Toggle>().isOn = true;

                MusicLabel.GetComponent<Text>().text = "Music";
                QuitLabel.GetComponent<Text>().text = "Quit";
                CreditText.GetComponent<Text>().text = "by Sam Sample \n www.music.example";
            }
        }
        else
        {
            // With no saved language, German is saved as the default and the toggles are set, but
            // the label texts are left as they are in the scene.
            Language = 1;
            PlayerPrefs.SetInt("Language", Language);
            GERToggle.gameObject.GetComponent<Toggle>().isOn = true;
            ENGToggle.gameObject.GetComponent<Toggle>().isOn = false;
        }

        if (PlayerPrefs.HasKey("MusicOn"))
        {
            if (PlayerPrefs.GetInt("MusicOn") == 1)
            {
                MusicToggle.gameObject.GetComponent<Toggle>().isOn = true;
                GetComponent<AudioSource>().enabled = true;
            }
            else
            {
                MusicToggle.gameObject.GetComponent<Toggle>().isOn = false;
                GetComponent<AudioSource>().enabled = false;
            }
        }
        else
        {
            // On first run, music is saved as on and the toggle is checked; the AudioSource keeps
            // whatever enabled state it has in the scene.
            PlayerPrefs.SetInt("MusicOn", 1);
            MusicToggle.gameObject.GetComponent<Toggle>().isOn = true;
        }

        if (PlayerPrefs.HasKey("LevelsComp")) 
        { LevelsComp = PlayerPrefs.GetInt("LevelsComp"); }
        else
        {
            // LevelsComp starts at 1 when nothing is saved; this script only reads and initializes
            // it.
            LevelsComp = 1;
            PlayerPrefs.SetInt("LevelsComp", LevelsComp);
        }
    }

    public void SwitchMusic()
    {
        // Reads isOn instead of taking a parameter, so it reflects the toggle's state at call
        // time; 1 and 0 are the stored values.
        if (MusicToggle.GetComponent<Toggle>().isOn)
        {
            PlayerPrefs.SetInt("MusicOn", 1);
            GetComponent<AudioSource>().enabled = true;
        }
        else 
        {
            PlayerPrefs.SetInt("MusicOn", 0);
            GetComponent<AudioSource>().enabled = false;
        }

    }

    public void SwitchLanguage()
    {
        // Only the German toggle is checked; if it is off, English (2) is chosen regardless of the
        // English toggle.
        if (GERToggle.GetComponent<Toggle>().isOn)
        {
            Language = 1;
            PlayerPrefs.SetInt("Language", Language);

            MusicLabel.GetComponent<Text>().text = "Musik";
            QuitLabel.GetComponent<Text>().text = "Ende";
            CreditText.GetComponent<Text>().text = "von Sam Sample \n www.music.example";
        }
        else
        {
            Language = 2;
            PlayerPrefs.SetInt("Language", Language);

            MusicLabel.GetComponent<Text>().text = "Music";
            QuitLabel.GetComponent<Text>().text = "Quit";
            CreditText.GetComponent<Text>().text = "by Sam Sample \n www.music.example";
        }

    }

    public void QuitGame()
    {
        // Application.Quit has no effect in the Unity Editor.
        Application.Quit();
    }
}
