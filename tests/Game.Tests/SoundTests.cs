using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SoundTests
{
  public static T Add<T>(string name) where T : Component
  {
    return new GameObject(name).AddComponent<T>();
  }

  [Fact]
  public void ControlSoundLoadsAndSavesTheMusicVolume()
  {
    SceneManager.LoadScene("menu");
    PlayerPrefs.SetFloat("clip", 0.3f);
    var control = Add<Control_sound>("sound");
    control.sound = control.gameObject.AddComponent<Slider>();
    control.bgm = control.gameObject.AddComponent<AudioSource>();
    Engine.Run(1);
    Assert.Equal((0.3f, 0.3f), (control.sound.value, control.bgm.volume));
    control.sound.value = 0.7f;
    control.Con_sound();
    Assert.Equal((0.7f, 0.7f), (control.bgm.volume, PlayerPrefs.GetFloat("clip")));
  }

  [Fact]
  public void ControlSoundeffectLoadsAndSavesTheEffectVolume()
  {
    SceneManager.LoadScene("menu");
    PlayerPrefs.SetFloat("audcilp", 0.2f);
    var control = Add<Control_soundeffect>("effect");
    control.soundect = control.gameObject.AddComponent<Slider>();
    control.soudeffect = control.gameObject.AddComponent<AudioSource>();
    Engine.Run(1);
    Assert.Equal((0.2f, 0.2f), (control.soundect.value, control.soudeffect.volume));
    control.soundect.value = 0.6f;
    control.Con_soundeffect();
    Assert.Equal((0.6f, 0.6f, 0.6f), (Control_soundeffect.Volume, control.soudeffect.volume, PlayerPrefs.GetFloat("audcilp")));
  }

  [Fact]
  public void SoundPlayerAppliesSavedVolumesAndPlaysAtTheEffectVolume()
  {
    SceneManager.LoadScene("gamescene");
    PlayerPrefs.SetFloat("audcilp", 0.4f);
    PlayerPrefs.SetFloat("clip", 0.5f);
    var player = Add<SoundPlayer>("player");
    player.soudeffect = player.gameObject.AddComponent<AudioSource>();
    player.aud = Add<AudioSource>("music");
    Engine.Run(1);
    Assert.Equal((0.4f, 0.5f), (player.soudeffect.volume, player.aud.volume));
    var src = Add<AudioSource>("jump");
    Control_soundeffect.Volume = 0.8f;
    player.PlaySound(src);
    Assert.True(src.isPlaying && src.ignoreListenerVolume);
    Assert.Equal(0.8f, src.volume);
  }

  [Fact]
  public void DontDestroyToolKeepsTheFirstAndMutesItInTheGame()
  {
    SceneManager.LoadScene("gamescene");
    var first = Add<DontDestroyTool>("music");
    var second = Add<DontDestroyTool>("music");
    first.a = first.gameObject.AddComponent<AudioSource>();
    Engine.Run(1);
    Assert.True(first.a.mute);
    Assert.True(second == null);
    SceneManager.LoadScene("menu");
    var menu = Add<DontDestroyTool>("music");
    menu.a = menu.gameObject.AddComponent<AudioSource>();
    Engine.Run(1);
    Assert.True(menu != null && !menu.a.mute);
  }

  [Fact]
  public void TestMusice2CopiesTheMusicOnlyWhenNoneIsThere()
  {
    SceneManager.LoadScene("menu");
    var music = new GameObject("music");
    music.SetActive(false);
    Add<TestMusice2>("t").obje = music;
    Engine.Run(1);
    Assert.Equal(1, Engine.Objects.Count(g => g.name == "music" && g.activeSelf));
    Add<TestMusice2>("t").obje = music;
    new GameObject("playing").tag = "sounds";
    Engine.Run(1);
    Assert.Equal(1, Engine.Objects.Count(g => g.name == "music" && g.activeSelf));
  }

  [Fact]
  public void SoundTySwitchesMusicOnlyOnGamescene()
  {
    SceneManager.LoadScene("gamescene");
    foreach (string name in new[] { "menu", "gamescene" })
    {
      var ty = Add<SoundTy>(name);
      ty.music = Add<AudioSource>("m");
      ty.music1 = Add<AudioSource>("m1");
      ty.music.Play();
      ty.Soundcy();
      Assert.Equal(name == "gamescene", !ty.music.isPlaying && ty.music1.isPlaying);
    }
  }
}
