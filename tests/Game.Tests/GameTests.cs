/*
 * Checks the game's components by attaching them to fresh objects, running Engine.Run for a set
 * number of frames and asserting on fields, transforms, animator flags and counts of objects by
 * name. Each frame is 0.02 s, so Run(50) is one second of game time. Input and work.mo are static
 * and outlive a test, so the player test clears its input again.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
  static Playermove Player() => Add<Playermove>("player", typeof(Rigidbody2D), typeof(Animator));

  [Fact]
  public void PlayermoveRunsAndJumpsFromTheGround()
  {
    var player = Player();
    Input.Set("Horizontal", 1);
    Input.Set("Jump", 1);
    Engine.Run(1);
    // With js false, the held jump gives no vertical speed; once js is set, the next frame gives
    // 10 and clears js.
    Assert.Equal(0, player.rig.velocity.y);
    player.js = true;
    Engine.Run(1);
    // Input is static, so it is cleared here for the tests that follow.
    Input.Set("Horizontal", 0);
    Input.Set("Jump", 0);
    Assert.Equal((6, 10, false), (player.rig.velocity.x, player.rig.velocity.y, player.js));
    // 0.24 is 6 × 0.02 × 2, so the x speed of 6 was already in place at the physics step of both
    // frames.
    Assert.Equal(0.24f, player.transform.position.x, 4);
  }

  [Fact]
  public void JsSetsTheGroundFlags()
  {
    var player = Player();
    Add<js>("foot").transform.parent = player.transform;
    var ground = Add<BoxCollider2D>("ground");
    ground.transform.position = new Vector3(0, -0.4f, 0);
    Engine.Run(1);
    Assert.True(player.js && player.spstart && player.anmove.GetBool("down"));
    ground.gameObject.tag = "monster";
    Engine.Run(1);
    Assert.False(player.js);
    ground.gameObject.tag = "float";
    player.rig.velocity = new Vector2(0, -1);
    Engine.Run(1);
    Assert.False(player.anmove.GetBool("down"));
  }

  // The map turns about zb until upright, then back; each end gives the player its speed again.
  static void Turns(Transform map, Action there, Action back, float z)
  {
    Engine.Run(1);
    // Each pass holds the action, the expected quaternion z of the map and the expected y of the
    // map.
    foreach (var (turn, rotation, y) in new[] { (there, z, z < 0 ? 1f : -1f), (back, 0, 0) })
    {
      // The speed is zeroed so that a 6 afterwards shows the turn gave the speed back.
      Playermove.instance.MoveSpeed = 0;
      turn();
      Engine.Run(60);
      // A quaternion's z is sin(θ/2), so -0.707 is a -90° turn. Turning the map at the origin by
      // -90° about zb at (1, 0) takes it to (1, 1), hence y 1.
      Assert.Equal((rotation, y, 6), ((float)Math.Round(map.rotation.z, 3), (float)Math.Round(map.position.y, 3), Playermove.instance.MoveSpeed));
    }
  }

  [Fact]
  public void Rotate1TurnsTheMapAndBack()
  {
    Player();
    var r = Add<rotate1>("r");
    (r.map, r.zb) = (new GameObject("map").transform, new GameObject("zb").transform);
    r.zb.position = Vector2.right;
    Turns(r.map, r.Ro, r.ReRo, -0.707f);
  }

  [Fact]
  public void LeftroTurnsTheMapTheOtherWayAndBack()
  {
    Player();
    var r = Add<leftro>("r");
    (r.map, r.zb) = (new GameObject("map").transform, new GameObject("zb").transform);
    r.zb.position = Vector2.right;
    Turns(r.map, r.leRo, r.leReRo, 0.707f);
  }

  [Fact]
  public void BgmoveFollowsThePlayerSlowerOncePastX()
  {
    var player = new GameObject("player").transform;
    var bg = Add<bgmove>("bg", typeof(SpriteRenderer));
    (bg.x, bg.speed, bg.player) = (5, 2, player);
    Engine.Run(1);
    player.position = new Vector3(4, 0, 0);
    Engine.Run(1);
    // A player at x 4, still below bg.x of 5, leaves the background where it was.
    Assert.Equal(0, bg.transform.position.x);
    player.position = new Vector3(10, 0, 0);
    Engine.Run(1);
    Assert.Equal((5, 3), (bg.transform.position.x, bg.transform.position.z));
  }

  [Fact]
  public void BossFightsHurtsFallsApartAndDies()
  {
    // The player stands at x 5, to the right of the boss at the origin.
    new GameObject("player").transform.position = new Vector3(5, 0, 0);
    var boss = Add<boss>("boss", typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource));
    var animator = boss.GetComponent<Animator>();
    (boss.bullet_c, boss.gam, boss.help) = (Prefab("bullet"), Prefab("gam"), Prefab("help"));
    boss.trash = new[] { new GameObject("t0"), new GameObject("t1"), new GameObject("t2") };
    Engine.Run(80);
    Assert.True(Count("bullet") == 1 && boss.GetComponent<SpriteRenderer>().flipX);
    var shot = Add<BoxCollider2D>("shot");
    shot.gameObject.tag = "sounds";
    boss.OnTriggerStay2D(shot);
    boss.OnTriggerStay2D(shot);
    // Destroy takes effect only in a later frame's coroutine pass, so the frame must run before
    // the shot compares equal to null.
    Engine.Run(1);
    Assert.True(boss.hp == 7 && shot == null && animator.GetBool("hurt"));
    boss.coat();
    boss.hp = 4;
    Engine.Run(160);
    // eulerAngles come out in the range 0 to 360, so 342 is a tilt of -18°.
    Assert.Equal(new[] { 0, 342, 0, 18.0 }, Engine.Objects.Where(g => g.name == "bullet" && g.activeSelf).Select(g => Math.Round(g.transform.eulerAngles.z)));
    Assert.True(boss.trash[0] == null && boss.trash[2] != null && !animator.GetBool("hurt"));
    boss.add = 10;
    Engine.Run(70);
    Assert.True(boss.transform.position.x > 1);
    boss.hp = 0;
    Engine.Run(1);
    Assert.True(work.mo == 2 && animator.GetBool("dead"));
    boss.Cleaning();
    boss.Gam();
    Assert.True(boss.aud.isPlaying && Count("gam") == 1 && GameObject.Find("gam").transform.position.x == 1.1f && boss.help.activeSelf);
  }

  [Fact]
  public void BossbulletFliesAtItsTargetAndDies()
  {
    new GameObject("player").transform.position = new Vector3(3, 4, 0);
    var bullet = Add<bossbullet>("b");
    (bullet.name, bullet.speed) = ("player", 5);
    // The target is 5 from the origin and the speed is 5, so 50 frames, one second, end exactly on
    // (3, 4).
    Engine.Run(50);
    Assert.Equal((3, 4), ((float)Math.Round(bullet.transform.position.x, 3), (float)Math.Round(bullet.transform.position.y, 3)));
    Engine.Run(60);
    Assert.True(bullet == null);
  }

  [Fact]
  public void ConchStandsRisesFiresOnceAndVanishes()
  {
    // work.mo is static and is set here because the conch changes it to 1 by the end.
    work.mo = 2;
    var c = Add<conch>("conch", typeof(Animator));
    var animator = c.GetComponent<Animator>();
    c.bullet_c = Prefab("ball");
    Engine.Run(10);
    Assert.Equal(0, c.transform.eulerAngles.z);
    c.start = true;
    Engine.Run(200);
    Assert.True(c.transform.eulerAngles.z >= 90 && c.transform.position.y >= 10 && Count("ball") == 10 && animator.GetBool("vanish"));
    c.vanish();
    Engine.Run(151);
    Assert.True(work.mo == 1 && c == null);
  }

  [Fact]
  public void FireballShootsFireThatFliesRightAndDies()
  {
    var image = Prefab("fire");
    image.AddComponent<firemove>().speed = 5;
    Add<fireball>("gun").Image = image;
    Engine.Run(80);
    Assert.Equal(2, Count("fire"));
    Engine.Run(30);
    Assert.True(Count("fire") == 1 && GameObject.Find("fire").transform.position.x > 2);
  }

  [Fact]
  public void GrassGrowsBackWhereItWasDestroyed()
  {
    var g = Add<grass>("grass");
    (g.grass1, g.grass2, g.creatgrass) = (new GameObject("g1"), new GameObject("g2"), Prefab("new"));
    g.grass2.transform.position = Vector2.right;
    Engine.Run(1);
    UnityEngine.Object.Destroy(g.grass2);
    Engine.Run(55);
    // The stub's Instantiate keeps the prefab's name, so the regrown grass is named new.
    Assert.Equal("new", g.grass2.name);
    UnityEngine.Object.Destroy(g.grass1);
    Engine.Run(100);
    // The regrown grass takes each old position: g1 at x 0 and g2 at x 1.
    Assert.Equal(("new", 0, "new", 1), (g.grass1.name, g.grass1.transform.position.x, g.grass2.name, g.grass2.transform.position.x));
  }

  [Fact]
  public void MonstermoveWalksTurnsAndDiesOnVer()
  {
    var m = Add<monstermove>("monster", typeof(SpriteRenderer), typeof(BoxCollider2D));
    var box = m.GetComponent<BoxCollider2D>();
    (m.timemove, m.parcl) = (1, Prefab("parcl"));
    Engine.Run(50);
    Assert.Equal(-2, m.transform.position.x, 3);
    Engine.Run(2);
    Assert.True(m.colora.flipX && m.moveDir == -1);
    var ver = Add<BoxCollider2D>("ver");
    ver.gameObject.tag = "ver";
    m.OnTriggerStay2D(ver);
    Engine.Run(10);
    Assert.True(m.speed == 0 && !box.enabled && m.transform.localScale.x == 0.9f && m.colora.color.a < 1 && Count("parcl") == 1 && ver == null);
    Engine.Run(45);
    Assert.True(m == null && Count("parcl") == 0);
  }

  [Fact]
  public void Msm2MovesToAndFro()
  {
    var m = Add<msm2>("m");
    m.timemove = 1;
    Engine.Run(50);
    Assert.Equal(-2, m.transform.position.x, 3);
    Engine.Run(50);
    Assert.True(m.transform.position.x > -2);
  }
}
