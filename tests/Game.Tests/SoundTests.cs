/*
 * Tests drive the game's volume and music components in a loaded scene and check the volumes,
 * playback and mute states they leave behind. Each test builds its objects through the SceneTest
 * helpers, wires the component's fields by hand, calls Engine.Run(1), and then asserts. Saved
 * volumes pass through PlayerPrefs and static fields, which outlive a single test, so test
 * parallelization is switched off.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
  /// <summary>
  /// xUnit creates a new instance for each test, so every test starts from a freshly loaded
  /// gamescene.
  /// </summary>
  protected SceneTest() => SceneManager.LoadScene("gamescene");

  protected static T Add<T>(string name, params Type[] parts) where T : Component =>
    ChatScene.Make(name, null, parts.Append(typeof(T)).ToArray()).GetComponent<T>();

  // An object kept out of the scene, as a prefab asset is.
  protected static GameObject Prefab(string name)
  {
    var g = new GameObject(name);
    g.SetActive(false);
    return g;
  }

  /// <summary>
  /// Only active objects count, so an inactive object made by Prefab is never included.
  /// </summary>
  protected static int Count(string name) => Engine.Objects.Count(g => g.name == name && g.activeSelf);
}

public class SoundTests : SceneTest
{
  [Fact]
  public void ControlSoundLoadsAndSavesTheMusicVolume()
  {
    PlayerPrefs.DeleteAll();
    // The first pass has nothing saved and expects 1. It then stores 0.7 through Con_sound, and
    // the second pass must read that value back.
    foreach (float saved in new[] { 1, 0.7f })
    {
      var c = Add<Control_sound>("sound", typeof(Slider), typeof(AudioSource));
      (c.sound, c.bgm) = (c.GetComponent<Slider>(), c.GetComponent<AudioSource>());
      Engine.Run(1);
      Assert.Equal((saved, saved), (c.sound.value, c.bgm.volume));
      c.sound.value = 0.7f;
      c.Con_sound();
    }
  }

  [Fact]
  public void ControlSoundeffectLoadsAndSavesTheEffectVolume()
  {
    PlayerPrefs.SetFloat("audcilp", 0.2f);
    var c = Add<Control_soundeffect>("effect", typeof(Slider), typeof(AudioSource));
    (c.soundect, c.soudeffect) = (c.GetComponent<Slider>(), c.GetComponent<AudioSource>());
    Engine.Run(1);
    Assert.Equal((0.2f, 0.2f), (c.soundect.value, c.soudeffect.volume));
    c.soundect.value = 0.6f;
    c.Con_soundeffect();
    // One slider change must reach the static Volume, the source and the saved "audcilp" key
    // alike.
    Assert.Equal((0.6f, 0.6f, 0.6f), (Control_soundeffect.Volume, c.soudeffect.volume, PlayerPrefs.GetFloat("audcilp")));
  }

  [Fact]
  public void SoundPlayerAppliesSavedVolumesAndPlaysAtTheEffectVolume()
  {
    PlayerPrefs.SetFloat("audcilp", 0.4f);
    PlayerPrefs.SetFloat("clip", 0.5f);
    var p = Add<SoundPlayer>("player", typeof(AudioSource));
    (p.soudeffect, p.aud, Control_soundeffect.Volume) = (p.GetComponent<AudioSource>(), Add<AudioSource>("music"), 0.8f);
    Engine.Run(1);
    Assert.Equal((0.4f, 0.5f), (p.soudeffect.volume, p.aud.volume));
    var src = Add<AudioSource>("jump");
    p.PlaySound(src);
    // The played source takes the static 0.8, not the saved 0.4 effect volume.
    Assert.Equal((true, true, 0.8f), (src.isPlaying, src.ignoreListenerVolume, src.volume));
  }

  [Fact]
  public void DontDestroyToolKeepsTheFirstAndMutesItInTheGame()
  {
    var first = Add<DontDestroyTool>("bgm", typeof(AudioSource));
    first.a = first.GetComponent<AudioSource>();
    Engine.Run(1);
    SceneManager.LoadScene("menu");
    var second = Add<DontDestroyTool>("bgm");
    Engine.Run(1);
    // In Unity a destroyed component compares equal to null, so this shows the duplicate was
    // removed.
    Assert.True(first.a.mute && second == null);
    // Instance is static and survives the scene change. Clearing it lets the next tool count as
    // the first again.
    DontDestroyTool.Instance = null;
    var menu = Add<DontDestroyTool>("bgm", typeof(AudioSource));
    menu.a = menu.GetComponent<AudioSource>();
    Engine.Run(1);
    Assert.False(menu.a.mute);
  }

  [Fact]
  public void TestMusice2CopiesTheMusicOnlyWhenNoneIsThere()
  {
    var music = Prefab("music");
    Add<TestMusice2>("t").obje = music;
    Engine.Run(1);
    new GameObject("playing").tag = "sounds";
    Add<TestMusice2>("t").obje = music;
    Engine.Run(1);
    // The inactive prefab is not counted, so 1 means only the first TestMusice2 made a copy.
    Assert.Equal(1, Count("music"));
  }

  [Fact]
  public void SoundTySwitchesMusicOnlyOnGamescene()
  {
    foreach (string name in new[] { "menu", "gamescene" })
    {
      SceneManager.LoadScene(name);
      var ty = Add<SoundTy>("ty");
      (ty.music, ty.music1) = (Add<AudioSource>("m"), Add<AudioSource>("m1"));
      ty.music.Play();
      ty.Soundcy();
      // On menu the music keeps playing and music1 stays silent.
      Assert.Equal(name == "gamescene", !ty.music.isPlaying && ty.music1.isPlaying);
    }
  }
}
