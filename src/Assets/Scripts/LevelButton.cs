/*
 * A level-select button. Its level is unlocked when LevNr is at most the stored LevelsComp, which
 * defaults to 1 and is saved on first run. It is tinted with the free or blocked material colour,
 * and LoadLevel opens the matching scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelButton : MonoBehaviour
{
    public int LevNr;
    public Material FreeMat;
    public Material BlockMat;
    private int LevelsComp;

    void Start()
    {
        if(PlayerPrefs.HasKey("LevelsComp"))
        {
            LevelsComp = PlayerPrefs.GetInt("LevelsComp");
        }
        else
        {
            LevelsComp = 1;
            PlayerPrefs.SetInt("LevelsComp", LevelsComp);
        }

        if (LevNr <= LevelsComp)
        {
            gameObject.GetComponent<Image>().color = FreeMat.color;
            gameObject.GetComponent<Button>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<Image>().color = BlockMat.color;
            gameObject.GetComponent<Button>().enabled = false;
        }
    }

    public void LoadLevel()
    {
        // Adding 100 and taking two digits zero-pads the number. For example, LevNr 7 gives "107",
        // then "07", then "Level07". This holds for 0–99.
        string levelname = "Level" + (LevNr + 100).ToString().Substring(1, 2);
        SceneManager.LoadScene(levelname);
    }
}
