/*
 * Applies saved volumes on Start, "audcilp" to the effect source and "clip" to the music source,
 * and plays given sources at Control_soundeffect.Volume.
 */
using UnityEngine;
/// <summary>
///  声音播放类
/// </summary>
public class SoundPlayer:MonoBehaviour
{
  public AudioSource soudeffect;
  public AudioSource aud;
  public void Start()
  {
    Aud();
  }
  public void Aud()
  {
    soudeffect.volume = PlayerPrefs.GetFloat("audcilp", 1);
    aud.volume = PlayerPrefs.GetFloat("clip", 1);
  }

  public void PlaySound(AudioSource src)
{
  // With the listener volume ignored, src.volume alone sets its loudness.
  src.ignoreListenerVolume = true;
  src.volume = Control_soundeffect.Volume;
  src.Play();
}
}
