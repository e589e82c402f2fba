/*
 * Drives the game from text commands read one per line on standard input, and answers each with a
 * status line giving the active scene, the time and the text of every active, non-empty label.
 * Main registers the code-built scenes, loads the menu and steps two frames before it prints the
 * first status. Run maps each command either to frames stepped through Engine.Frame or to a direct
 * change of one object, and turns any exception into an "error:" line. Contacts and clicks go into
 * a frame as its host action, so they happen after FixedUpdate and before Update.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: loads the game's scenes and plays the host's part (keys, frames, physics contacts, clicks).
public static class Program
{
    public static void Main()
    {
        // Number parsing and formatting use '.' decimals, so "wait 0.5" and "move Ball 1.5 0 2"
        // parse the same on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame(); // loads the menu
        Engine.Frame(); // starts its scripts
        Console.WriteLine(Status());
        string line;
        // Stops when input runs out, or once a script's quit has turned isPlaying false.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    // Carries out one command; gives back the line that follows it, or an error.
    public static string Run(string line)
    {
        // Runs of spaces give no empty arguments. A blank line gives an empty array, so the switch
        // sees null and answers with the unknown-command error.
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (a.FirstOrDefault())
            {
                case "key":
                    // Case is ignored, so "key r" presses KeyCode.R, and the press lasts only the
                    // one frame stepped here.
                    Engine.Press(Enum.Parse<KeyCode>(a[1], true));
                    Engine.Frame();
                    break;
                case "wait":
                    // Seconds become whole frames of 0.02 s, so "wait 1" steps 50 frames, and zero
                    // or negative waits step none.
                    for (int i = 0; i < Math.Round(float.Parse(a[1]) / Time.deltaTime); i++)
                    {
                        Engine.Frame();
                    }
                    break;
                case "touch":
                case "leave":
                    // Without a third name the player object is the one touching, so "touch Star1"
                    // means the player meets Star1.
                    Contact(a[0] == "touch", Find(a[1]), Find(a.Length > 2 ? a[2] : "vThirdPersonController"));
                    break;
                case "move":
                    Find(a[1]).transform.position = new Vector3(float.Parse(a[2]), float.Parse(a[3]), float.Parse(a[4]));
                    break;
                case "click":
                    // The handler comes from the loaded scene's clicks map, so a name without one
                    // throws and comes back as an error. The Button check runs inside the frame,
                    // where only a disabled Button blocks the click; toggles have no Button and
                    // always pass.
                    Button button = Find(a[1]).GetComponent<Button>();
                    Action handler = Scenes.clicks[a[1]];
                    Engine.Frame(() => { if (button == null || button.enabled) handler(); });
                    break;
                case "particles":
                    Find(a[1]).GetComponent<ParticleSystem>().particleCount = int.Parse(a[2]);
                    break;
                case "show":
                    return Show(Find(a[1])) + "\n" + Status();
                default:
                    return "error: unknown command " + line;
            }
        }
        catch (Exception e)
        {
            // GetBaseException unwraps the TargetInvocationException that reflection calls into
            // scripts wrap around, so the script's own message is shown.
            return "error: " + e.GetBaseException().Message;
        }
        return Status();
    }

    public static GameObject Find(string name)
    {
        // Unlike GameObject.Find, this also finds inactive objects, so hidden panels can be moved
        // or shown.
        return Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("unknown name " + name);
    }

    // The physics' part: BY's collider meets the target's, if that one is on, in a frame after FixedUpdate.
    private static void Contact(bool enter, GameObject target, GameObject by)
    {
        Collider collider = target.GetComponent<Collider>();
        Collider other = by.GetComponent<Collider>();
        Engine.Frame(() =>
        {
            // Checked when the frame runs, after FixedUpdate, so a collider or object switched off
            // there blocks the contact. When BY has no Collider, other is null.
            if (collider == null || !collider.enabled || !target.activeInHierarchy)
            {
                return;
            }
            if (enter)
            {
                // Enter is followed by Stay and by a Collision naming BY, all in the same frame.
                // Scripts that lack a method are skipped, since Call does nothing when it finds
                // none.
                target.SendMessage("OnTriggerEnter", other);
                target.SendMessage("OnTriggerStay", other);
                target.SendMessage("OnCollisionEnter", new Collision { gameObject = by });
            }
            else
            {
                target.SendMessage("OnTriggerExit", other);
            }
        });
    }

    private static string Status()
    {
        // Newlines are written as \n, so each status stays on one output line.
        IEnumerable<string> texts = Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>())
            .Where(t => t != null && !string.IsNullOrEmpty(t.text)).Select(t => t.name + ": " + t.text.Replace("\n", "\\n"));
        // With frameCount at 2 after Main's two frames, the time reads t=0.04.
        return $"{SceneManager.GetActiveScene().name} t={Time.time:F2} " + string.Join(" | ", texts);
    }

    private static string Show(GameObject o)
    {
        List<string> parts = new List<string> { o.name, "active=" + o.activeInHierarchy, "position=" + o.transform.position,
            "rotation=" + o.transform.rotation.eulerAngles, "parent=" + (o.transform.parent?.name ?? "none") };
        if (o.GetComponent<Text>() is Text text) parts.Add("text=" + text.text.Replace("\n", "\\n"));
        if (o.GetComponent<Toggle>() is Toggle toggle) parts.Add("isOn=" + toggle.isOn);
        if (o.GetComponent<Image>() is Image image) parts.Add("image=" + image.color);
        if (o.GetComponent<Button>() is Button button) parts.Add("button enabled=" + button.enabled);
        if (o.GetComponent<Camera>() is Camera camera) parts.Add("camera enabled=" + camera.enabled);
        if (o.GetComponent<AudioSource>() is AudioSource audio) parts.Add($"audio={audio.clip?.name} enabled={audio.enabled}");
        if (o.GetComponent<Rigidbody>() is Rigidbody body) parts.Add("velocity=" + body.velocity);
        if (o.GetComponent<MeshRenderer>() is MeshRenderer mesh) parts.Add("material=" + mesh.material?.color);
        if (o.transform is RectTransform rect) parts.Add("anchoredPosition=" + rect.anchoredPosition);
        return string.Join(" ", parts);
    }
}
