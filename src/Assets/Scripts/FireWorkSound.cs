/*
 * Plays fireworks sounds by comparing particle counts with those of the previous frame. A rise in
 * SubSystem's count plays DieSound on this object's AudioSource and BirthSoundOffset on
 * BirthAudio. A rise in this object's own particle count plays BirthSound.
 */
using UnityEngine;

public class FireWorkSound : MonoBehaviour
{
    public AudioClip BirthSound;
    public AudioClip BirthSoundOffset;
    public AudioClip DieSound;
    public AudioSource BirthAudio;

    public ParticleSystem SubSystem;
    private int AktCount;
    private int LastCount;

    private int AktStartCount;
    private int LastStartCount;

    // Start is called before the first frame update
    void Start()
    {
        // The counts are taken as a baseline in Start, so particles already alive do not trigger a
        // sound on the first Update.
        LastCount = SubSystem.particleCount;
        LastStartCount = this.GetComponent<ParticleSystem>().particleCount;
    }

    // Update is called once per frame
    void Update()
    {
        AktCount = SubSystem.particleCount;
        // Only an increase counts, so many particles born in one frame give a single sound.
        if (AktCount > LastCount)
        {
            this.GetComponent<AudioSource>().PlayOneShot(DieSound,1.5f);
            BirthAudio.PlayOneShot(BirthSoundOffset, 0.05f);
        }
        LastCount = AktCount;

        AktStartCount = this.GetComponent<ParticleSystem>().particleCount;
        if (AktStartCount > LastStartCount)
        {
            BirthAudio.PlayOneShot(BirthSound,0.05f);
        }
        LastStartCount = AktStartCount;
    }
}
