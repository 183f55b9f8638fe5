/*
 * Ties the effect slider to the "audcilp" preference and to the static Volume read by
 * SoundPlayer.PlaySound. Start restores only the slider and source, so Volume stays 1 until
 * Con_soundeffect runs.
 */
using UnityEngine;
public class Control_soundeffect : MonoBehaviour
{
  public static float Volume = 1f;
  public UnityEngine.UI.Slider soundect;
  public AudioSource soudeffect;
  void Start()
  {
    soundect.value = PlayerPrefs.GetFloat("audcilp", 1);
    soudeffect.volume = soundect.value;
  }
  void Update()
  {

  }
  public void Con_soundeffect()
  {
    Volume = soundect.value;
    soudeffect.volume = soundect.value;
    PlayerPrefs.SetFloat("audcilp", Volume);
  }
}
