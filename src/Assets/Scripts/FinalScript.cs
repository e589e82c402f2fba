/*
 * Runs a closing camera move. Each frame it eases this object's transform toward
 * FinalCameraLerpTarget, the sunlight's rotation toward SunlightLerpTarget, and Latal3D's position
 * toward its own target. Each eased value is kept in a private "current" field and fed back as the
 * next frame's start point, so every frame covers a fixed fraction of the remaining gap. Start
 * caches those starting values, turns off the sun's LightRotator component and hides the HUD
 * panels.
 */
using UnityEngine;

public class FinalScript : MonoBehaviour
{
    public GameObject FinalCameraLerpTarget;
    public GameObject Sunlight;
    public GameObject SunlightLerpTarget;
    public GameObject Latal3D;
    public GameObject Latal3DLerpTarget;

    public GameObject TimePanel;
    public GameObject RewindPanel;
    public GameObject BeamPanel;
    public GameObject StarPanel;
    public GameObject InfoPanel;


    private Vector3 camPosCurrent;
    private Quaternion camRotationCurrent;

    private Vector3 camPosOld;
    private Quaternion camRotationOld;

    public float LerpCamSpeed;

    private Quaternion LightRotationCurrent;
    private Quaternion LightRotationOld;

    private Vector3 Latal3DPosCurrent;
    private Vector3 Latal3DPosOld;
    public float LerpLatal3DSpeed;

    // Start is called before the first frame update
    void Start()
    {
        // These cached values are the lerp sources, so the transforms must not be moved by
        // anything else during the move. For example, with LerpCamSpeed 2 at 60 fps, the factor is
        // about 0.033, so each frame closes about 3.3% of the gap.
        camPosCurrent = this.transform.position;
        camRotationCurrent = this.transform.rotation;

        Sunlight.GetComponent<LightRotator>().enabled = false;
        LightRotationCurrent = Sunlight.transform.rotation;

        Latal3DPosCurrent = Latal3D.transform.position;

        TimePanel.gameObject.SetActive(false);
        RewindPanel.gameObject.SetActive(false);
        BeamPanel.gameObject.SetActive(false);
        StarPanel.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The sun only turns while the camera is more than 0.1 units from its target, so the light
        // stops wherever it is when the camera arrives. Lerp clamps the factor to 1, so a long
        // frame snaps straight to the target.
        if(Vector3.Distance(this.transform.position, FinalCameraLerpTarget.transform.position) > 0.1f)
        {
            camPosOld = camPosCurrent;
            camRotationOld = camRotationCurrent;

            camPosCurrent = Vector3.Lerp(camPosOld, FinalCameraLerpTarget.transform.position, Time.deltaTime * LerpCamSpeed);
            camRotationCurrent = Quaternion.Lerp(camRotationOld, FinalCameraLerpTarget.transform.rotation, Time.deltaTime * LerpCamSpeed);

            this.transform.position = camPosCurrent;
            this.transform.rotation = camRotationCurrent;

            LightRotationOld = LightRotationCurrent;
            LightRotationCurrent = Quaternion.Lerp(LightRotationOld, SunlightLerpTarget.transform.rotation, Time.deltaTime * LerpCamSpeed);
            Sunlight.transform.rotation = LightRotationCurrent;
        }
        else
        {
            // The info panel is hidden only after the camera has arrived.
            if(InfoPanel.gameObject.activeSelf)
            {
                InfoPanel.gameObject.SetActive(false);
            }
        }

        // Latal3D moves on its own 0.1-unit check and its own speed, independent of the camera.
        if(Vector3.Distance(Latal3D.transform.position, Latal3DLerpTarget.transform.position) > 0.1f)
        {
            Latal3DPosOld = Latal3DPosCurrent;

            Latal3DPosCurrent = Vector3.Lerp(Latal3DPosOld, Latal3DLerpTarget.transform.position, Time.deltaTime * LerpLatal3DSpeed);

            Latal3D.transform.position = Latal3DPosCurrent;
        }
    }
}
