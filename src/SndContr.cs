/*
 * Plays a looping background clip through a child AudioSource built in Start, then each frame
 * mutes it or restores it to 0.1 according to the sound_on flag of the CarCamera on this object.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SndContr : MonoBehaviour
{
    public AudioClip bgr_music;
    private CarCamera carCamera;
    private AudioSource bgrSource;
    public bool sound_on = true;

    private AudioSource CreateAudioSource(AudioClip clip)
    {
        GameObject go = new GameObject("audio");
        go.transform.parent = this.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.AddComponent(typeof(AudioSource));

        // Set setting
        go.audio.clip = clip;
        go.audio.loop = true;
        // Starts silent; Start raises it to 0.1 after creation.
        go.audio.volume = 0f;

        // Play Audio
        go.audio.Play();

        return go.audio;
    }

    void Start()
    {
        bgrSource = CreateAudioSource(bgr_music);
        bgrSource.volume = 0.1f;
        // CarCamera must be on this same GameObject, or carCamera stays null and Update throws.
        carCamera = GetComponent(typeof(CarCamera)) as CarCamera;
    }

    void Update()
    {
        if (carCamera.sound_on == false && bgrSource.volume > 0f)
            bgrSource.volume = 0f;
        // A muted source (0) is below 0.05 and is reset to 0.1; at 0.1 neither branch writes.
        if (carCamera.sound_on == true && bgrSource.volume < 0.05f)
            bgrSource.volume = 0.1f;
    }
}
