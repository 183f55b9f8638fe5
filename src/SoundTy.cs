using UnityEngine; 
using UnityEngine.SceneManagement;
public class SoundTy : MonoBehaviour 
{    
  public AudioSource music;
  public AudioSource music1;
  public float musicVolume;
  void Start()     
  {        
    int a=SceneManager.GetActiveScene().buildIndex;  
    string b=SceneManager.GetActiveScene().name;     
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
