/*
 * Keeps one object alive across scene loads. The first instance survives and mutes its AudioSource
 * if it wakes in "gamescene"; any later copy destroys itself in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroyTool : MonoBehaviour
{

  public static DontDestroyTool Instance;
  public AudioSource a;
  public bool DontCreateNewWhenBackToThisScene = true;

  void Awake()
  {
    string currentSceneName = SceneManager.GetActiveScene().name;
    if (Instance != null)
    {
      Destroy(gameObject);
    }
    else
    {
      Instance = this;
      DontDestroyOnLoad(gameObject);

      if (currentSceneName == "gamescene")
      {
        _mute();
      }
    }
  }
  void _mute()
  {
    a.mute = true;
  }
}
