/*
 * Keeps background music volume tied to a slider and the "clip" preference. Awake loads the saved
 * value (default 1) into the slider and source, and Con_sound saves slider changes back.
 */
using UnityEngine;
public class Control_sound : MonoBehaviour
{
  public float set_clip;
  public AudioSource bgm;
  public float get_clip;
  public UnityEngine.UI.Slider sound;
  void Awake()
  {
    get_clip = PlayerPrefs.GetFloat("clip", 1);
    sound.value = get_clip;
    bgm.volume = sound.value;
  }
  void Update()
  {
    get_clip = PlayerPrefs.GetFloat("clip", 1);
  }
  public void Con_sound()
  {

    bgm.volume = sound.value;
    set_clip = bgm.volume;
    PlayerPrefs.SetFloat("clip", set_clip);
  }
}
