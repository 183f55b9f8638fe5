using UnityEngine; 
using UnityEngine.SceneManagement;
/// <summary>
/// In "gamescene" only, Soundcy pauses music and plays music1; in any other scene it does nothing.
/// </summary>
public class SoundTy : MonoBehaviour 
{    
  public AudioSource music;
  public AudioSource music1;
  public float musicVolume;
  void Start()     
  {        
  }
  public void Soundcy()
{
  if (SceneManager.GetActiveScene().name == "gamescene")
  {
    music.Pause();
    music1.Play();
  }

}
}
