/*
 * Plays fire, damage and attack one-shot clips through this object's AudioSource, with one public
 * method per clip.
 */
using UnityEngine;

/// <summary>
/// There is no RequireComponent here, so an AudioSource must be added by hand, or each call throws.
/// </summary>
public class fireController : MonoBehaviour
{
    public AudioClip fireSoundOn;
    public AudioClip fireSoundOff;
    public AudioClip SoundDamage01;
    public AudioClip SoundAttack01;

    void Start()
    {

    }

    public void SoundFireOn()
    {
        GetComponent<AudioSource>().PlayOneShot(fireSoundOn);
    }

    public void SoundFireOff()
    {
        GetComponent<AudioSource>().PlayOneShot(fireSoundOff);
    }

    public void SoundDamage()
    {
        GetComponent<AudioSource>().PlayOneShot(SoundDamage01);
    }

    public void SoundAttack()
    {
        GetComponent<AudioSource>().PlayOneShot(SoundAttack01);
    }
    // Update is called once per frame
    void Update()
    {

    }

}
