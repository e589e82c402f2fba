/*
 * Controls one level. It keeps counts of rewinds, beams and remaining stars and mirrors them on UI
 * panels. Each frame it reads keys to spend a rewind (reversing currentDir, with a cooldown), beam
 * the player to the rewind copy's pelvis, toggle music or reload the scene. When direction flips,
 * the music switches between the forward and reversed clip at the mirrored sample position. When
 * the star count reaches zero, LoadNextLevel records progress in PlayerPrefs and loads the next
 * build-index scene, or hands over to the final camera after the last level. The music setting and
 * Language are read from PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// currentDir is 1 for forward and -1 for rewind. ChangeDir negates it, so it must start at 1
    /// or -1 to alternate.
    /// </summary>
    public int currentDir;
    /// <summary>
    /// ChangeDir swaps this between x and 180 - x, for example 0 and 180.
    /// </summary>
    public float CamOffset;
    /// <summary>
    /// rwStart and rwEnd are set by ChangeDir and stay true until this component's next Update
    /// clears them, so they signal a single direction change.
    /// </summary>
    public bool rwStart;
    public bool rwEnd;

    public KeyCode RewindButton = KeyCode.R;
    public int currentRewind;
    public GameObject RewindPanel;
    public Text RewindText;

    public KeyCode BeamButton = KeyCode.F;
    public int currentBeam;
    public GameObject BeamPanel;
    public Text BeamText;

    public int currentStar;
    public GameObject StarPanel;
    public Text StarText;
    public GameObject[] StarList;

    public GameObject InfoPanel;
    public Text InfoText;

    public KeyCode ReloadButton = KeyCode.N;

    public Camera PlayerCamera;
    public GameObject Player;
    public GameObject RewindHeldPelvis;

    public GameObject Music;
    public KeyCode MusicToggle = KeyCode.U;
    public AudioClip ForwMain;
    public AudioClip BackMain;
    /// <summary>
    /// MainLengthSamp is the length in samples of the clip assigned at Start. ChangeDir uses it to
    /// mirror the playback position.
    /// </summary>
    public int MainLengthSamp;
    public int AktSamp;
    public bool MusicActive;

    public AudioClip LevelCompleted;
    public AudioClip GameCompleted;
    private bool GameCompBool;

    public AudioClip FailClip;
    public AudioClip SecClip;
    public AudioClip RewindClip;

    /// <summary>
    /// RewindKarenz is the cooldown in seconds between rewinds. Start sets it to 3, replacing any
    /// inspector value.
    /// </summary>
    public float LastRewindTime;
    public float RewindKarenz;

    private float StartTime;
    private bool RewActive;
    public Camera NormalCam;
    public Camera FinalCam;

    public int Language;

    //Start is called before the first frame update
    void Start()
    {
        MainLengthSamp = Music.GetComponent<AudioSource>().clip.samples;

        // Every object tagged "StarPrefab" at Start counts toward currentStar.
        StarList = GameObject.FindGameObjectsWithTag("StarPrefab");
        currentStar = StarList.Length;
        StarText.text = currentStar.ToString();

        GameCompBool = false;

        if(currentBeam > 0)
        {
            BeamText.text = currentBeam.ToString();
            BeamPanel.SetActive(true);
        }
        if(currentRewind > 0)
        {
            RewindText.text = currentRewind.ToString();
            RewindPanel.SetActive(true);
        }

        if(!MusicActive)
        {
            Music.SetActive(false);
        }

        RewindKarenz = 3f;
        // Backdating the last rewind by one full cooldown makes a rewind possible almost from the
        // first frame.
        LastRewindTime = Time.time - RewindKarenz;

        // The rewind copy's parent starts disabled and is re-enabled by Update 0.1 seconds after
        // Start.
        RewindHeldPelvis.transform.parent.gameObject.SetActive(false);
        RewActive = false;
        StartTime = Time.time;

        // A stored MusicOn of 1 turns music on even if the inspector left it off.
        if(PlayerPrefs.HasKey("MusicOn") && PlayerPrefs.GetInt("MusicOn") == 1)
        {
            Music.SetActive(true);
            MusicActive = true;
        }


        if(PlayerPrefs.HasKey("Language"))
        {
            Language = PlayerPrefs.GetInt("Language");
        }

    }

    // Update is called once per frame
    void Update()
    {
        if(RewActive == false)
        {
            if(Time.time > StartTime + 0.1f)
            {
                RewindHeldPelvis.transform.parent.gameObject.SetActive(true);
                RewActive = true;
            }
        }

        rwStart = false;
        rwEnd = false;

        // A rewind needs a charge left. Inside the cooldown it only plays FailClip and keeps the
        // charge. For example, with the last rewind at 10.0 s, a press at 12.5 s gives 2.5, which
        // is not over 3, so it fails.
        if(Input.GetKeyDown(RewindButton))
        {
            if(currentRewind > 0)
            {
                if(Time.time - LastRewindTime > RewindKarenz)
                {
                    GetComponent<AudioSource>().PlayOneShot(RewindClip,0.7f);
                    LastRewindTime = Time.time;
                    ChangeDir();
                    AddRewind(-1);
                }
                else
                {
                    GetComponent<AudioSource>().PlayOneShot(FailClip, 0.5f);
                }
            }
        }

        if(Input.GetKeyDown(BeamButton))
        {
            if(currentBeam > 0)
            {
                // Beaming works only while rewinding. Otherwise the press is ignored and the
                // charge is kept.
                if(currentDir == -1)
                {
                    BeamMe();

                    AddBeam(-1);
                }
            }
        }

        if(Input.GetKeyDown(MusicToggle))
        {
            // The toggle is saved to PlayerPrefs. When turning music on, it picks the clip that
            // matches currentDir before playing.
            if(Music.activeSelf)
            {
                Music.SetActive(false);

                PlayerPrefs.SetInt("MusicOn", 0);
            }
            else
            {
                Music.SetActive(true);

                PlayerPrefs.SetInt("MusicOn", 1);

                if(currentDir == 1)
                {
                    Music.GetComponent<AudioSource>().clip = ForwMain;
                }
                if(currentDir == -1)
                {
                    Music.GetComponent<AudioSource>().clip = BackMain;
                }
                Music.GetComponent<AudioSource>().Play();
            }
        }

        if(Input.GetKeyDown(ReloadButton))
        {
            StartCoroutine("ReloadScene");
        }
    }

    public void ChangeDir()
    {
        // Flips direction. While music is on and the game is not yet completed, this also swaps
        // the clip and jumps to the mirrored position. For example, with MainLengthSamp 1,000,000
        // and playback at 250,000, the new clip starts at 750,000.
        currentDir = -1 * currentDir;
        CamOffset = 180 - CamOffset;

        if (currentDir == -1)
        {
            rwStart = true;
            if (Music.activeSelf && (GameCompBool == false))
            {
                AktSamp = Music.GetComponent<AudioSource>().timeSamples;
                Music.GetComponent<AudioSource>().clip = BackMain;
                Music.GetComponent<AudioSource>().Play();
                // timeSamples is set after Play on the newly assigned clip, so playback starts
                // from the mirrored sample.
                Music.GetComponent<AudioSource>().timeSamples = MainLengthSamp - AktSamp;
            }
        }
        if(currentDir == 1)
        {
            rwEnd = true;
            if (Music.activeSelf && (GameCompBool == false))
            {
                AktSamp = Music.GetComponent<AudioSource>().timeSamples;
                Music.GetComponent<AudioSource>().clip = ForwMain;
                Music.GetComponent<AudioSource>().Play();
                Music.GetComponent<AudioSource>().timeSamples = MainLengthSamp - AktSamp;
            }
        }
    }

    public void BeamMe()
    {
        // Finds the controller by name on each call and places it 0.72 units below the rewind
        // pelvis.
        GameObject.Find("vThirdPersonController").transform.position = RewindHeldPelvis.transform.position - new Vector3(0f,0.72f,0f);
    }

    public void AddRewind(int RewindToAdd)
    {
        // A change that would make the count negative is ignored. For example, with 1 charge,
        // adding -1 gives 0 and hides the panel, while adding -2 changes nothing.
        if(RewindToAdd + currentRewind >= 0)
        {
            currentRewind = currentRewind + RewindToAdd; ;
            RewindPanel.SetActive(true);
            RewindText.text = currentRewind.ToString();
            if (currentRewind < 1)
            {
                RewindPanel.SetActive(false);
            }
        }
    }

    public void AddBeam(int BeamToAdd)
    {
        // Same rule as AddRewind: the count never goes below zero, and the panel is hidden at
        // zero.
        if(BeamToAdd + currentBeam >= 0)
        {
            currentBeam = currentBeam + BeamToAdd;
            BeamPanel.SetActive(true);
            BeamText.text = currentBeam.ToString();
            if (currentBeam < 1)
            {
                BeamPanel.SetActive(false);
            }
        }
    }

    public void AddStar(int StarToAdd)
    {
        if(StarToAdd + currentStar >= 0)
        {
            currentStar = currentStar + StarToAdd;
            StarText.text = currentStar.ToString();
        }

        // The zero check runs even when the change was rejected. Reaching zero starts the
        // level-complete coroutine.
        if(currentStar == 0)
        {
            StartCoroutine("LoadNextLevel");
        }
    }

    IEnumerator ReloadScene()
    {
        // Shows the restart notice in the selected language, waits one second, then reloads the
        // active scene by name.
        InfoPanel.SetActive(true);
        if(Language == 1)
        {
            InfoText.text = "Level-Neustart";
        }
        else
        {
            InfoText.text = "Restarting Level";
        }

        yield return new WaitForSeconds(1f);
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
        yield return null;
    }

    IEnumerator LoadNextLevel()
    {
        InfoPanel.SetActive(true);
        Scene scene = SceneManager.GetActiveScene();
        // The last two characters of the scene name are read as the level number, so "Level07"
        // gives 7. int.Parse throws if they are not digits.
        int aktNr = int.Parse(scene.name.Substring(scene.name.Length - 2, 2));
        if(Language == 1)
        {
            InfoText.text = "Level " + aktNr + " abgeschlossen!";
        }
        else
        {
            InfoText.text = "Level " + aktNr + " Completed!";
        }

        // GetInt returns 0 for a missing key. Progress only rises: finishing level 7 with 7 stored
        // saves 8, while 9 stored stays 9.
        if(PlayerPrefs.GetInt("LevelsComp") <= aktNr)
        {
            PlayerPrefs.SetInt("LevelsComp", aktNr + 1);
        }
        
        // The music object is enabled even if the player had turned music off, so the jingle
        // plays.
        Music.SetActive(true);
        Music.GetComponent<AudioSource>().clip = LevelCompleted;
        Music.GetComponent<AudioSource>().PlayOneShot(LevelCompleted, 1f);

        yield return new WaitForSeconds(2f);

        // Whether another level follows is judged by build index, not by the number parsed from
        // the name.
        if((SceneManager.GetActiveScene().buildIndex + 1) < SceneManager.sceneCountInBuildSettings)
        {
            string nscenename = NameFromIndex(SceneManager.GetActiveScene().buildIndex + 1);
            if(Language == 1)
            {
                InfoText.text = "Lade Level " + (aktNr + 1);
            }
            else
            {
                InfoText.text = "Loading Level " + (aktNr + 1);
            }
            yield return new WaitForSeconds(0.1f);
            SceneManager.LoadScene(nscenename);
        }
        else
        {
            if(Language == 1)
            {
                InfoText.text = "Alle Level abgeschlossen!";
            }
            else
            {
                InfoText.text = "Game Completed!";
            }
            Music.GetComponent<AudioSource>().clip = GameCompleted;
            Music.GetComponent<AudioSource>().PlayOneShot(GameCompleted, 1f);
            // Setting GameCompBool stops ChangeDir from replacing the completion music afterwards.
            GameCompBool = true;

            // The final camera takes over the audio listener and starts at the normal camera's
            // pose, so the view does not jump.
            NormalCam.enabled = false;
            NormalCam.GetComponent<AudioListener>().enabled = false;

            FinalCam.gameObject.SetActive(true);
            FinalCam.GetComponent<AudioListener>().enabled = true;
            FinalCam.transform.position = NormalCam.transform.position;
            FinalCam.transform.rotation = NormalCam.transform.rotation;
        }

        yield return null;
    }

    private static string NameFromIndex(int BuildIndex)
    {
        // Strips the folder and extension from the scene path, so "Assets/Scenes/Level08.unity"
        // becomes "Level08".
        string path = SceneUtility.GetScenePathByBuildIndex(BuildIndex);
        int slash = path.LastIndexOf('/');
        string name = path.Substring(slash + 1);
        int dot = name.LastIndexOf('.');
        return name.Substring(0, dot);
    }
}
