/*
 * Exercises fighter combat in loaded game scenes: heads scored only by the opposing weapon tag,
 * the effects of a killing strike, a hat shielding the head, walls and wall pushers, AI movement
 * and swing choices, and camera tracking. Each test loads a mode through Load, then moves fighters
 * or spawns tagged colliders and advances the engine with Step or Steps before reading component
 * state. Weapon is the shared helper that places a tagged collider where a hit should land.
 */
using UnityEngine;
using Xunit;

public class FighterTests : Game
{
    /// <summary>
    /// Creates a box collider named "Stray" with the given tag at the given point, then steps once
    /// so its overlap with whatever sits there is handled before the caller asserts.
    /// </summary>
    static GameObject Weapon(string tag, Vector3 at)
    {
        BoxCollider2D weapon = Scenes.Add<BoxCollider2D>("Stray");
        weapon.tag = tag;
        weapon.transform.position = at;
        Engine.Step();
        return weapon.gameObject;
    }

    [Fact]
    public void HeadIsHurtOnlyByTheOtherSidesWeapon()
    {
        Load(Enums.GameMods.PvP);
        Vector3 head = P1.GetComponent<PlayerController>().head.transform.position;
        // A collider tagged WeaponHead1 on P1's head leaves score2 at 0. The same collider tagged
        // WeaponHead2 raises score2 to 1, so the head reacts only to the second tag.
        Weapon("WeaponHead1", head);
        Assert.Equal(0, GameManager.instance.score2);
        Weapon("WeaponHead2", head);
        Assert.Equal(1, GameManager.instance.score2);
    }

    [Fact]
    public void StrikeKillsDropsWeaponAndLegsAndBleeds()
    {
        Load(Enums.GameMods.Endless);
        PlayerController enemy = P2.GetComponent<PlayerController>();
        // Strike puts P1's flail head onto P2's head. Afterwards the enemy's handle joint is off
        // and its handle collider is on, which means the weapon has been dropped.
        Strike(P1, P2);
        Assert.False(enemy.weapon.handleJoint.enabled);
        Assert.True(enemy.weapon.handleCollider.enabled);
        // legs is non-public, so it is read by reflection. The first leg's collider being enabled
        // is the check that the legs fell.
        Transform[] legs = (Transform[])typeof(PlayerController).GetField("legs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(enemy);
        Assert.True(legs[0].GetComponent<Collider2D>().enabled);
        int blood = enemy.head.GetComponentInChildren<ParticleSystem>().particleCount;
        Assert.InRange(blood, 5, 10);
    }

    [Fact]
    public void HatFallsFirstThenTheHeadCanBeHit()
    {
        Load(Enums.GameMods.PvP);
        Head head = P1.GetComponent<PlayerController>().head;
        // The hat is created inactive, and its private fields are filled through Scenes.Set before
        // activation. This way they are in place when it first runs. While the hat sits on the
        // head, the head collider is disabled.
        Hat hat = Scenes.Add<Hat>("Hat", head.transform, false);
        BoxCollider2D hatCol = hat.gameObject.AddComponent<BoxCollider2D>();
        Rigidbody2D hatRb = hat.gameObject.AddComponent<Rigidbody2D>();
        hatRb.isKinematic = true;
        hat.head = head;
        hat.delay = 0.5f;
        Scenes.Set(hat, "hatCol", hatCol);
        Scenes.Set(hat, "hatRb", hatRb);
        Scenes.Set(hat, "headCol", head.GetComponent<Collider2D>());
        hat.gameObject.SetActive(true);
        Engine.Step();
        Assert.False(head.GetComponent<Collider2D>().enabled);

        // A hit with the opposing tag scores nothing while the hat is on. Instead it detaches the
        // hat (parent null) and makes its rigidbody dynamic.
        GameObject weapon = Weapon("WeaponHead2", head.transform.position);
        Assert.Equal(0, GameManager.instance.score2);
        Assert.Null(hat.transform.parent);
        Assert.False(hatRb.isKinematic);
        // Within 40 steps, with delay 0.5, the head collider and the Head component are enabled
        // again. The weapon still lying there then scores 1.
        Engine.Steps(40);
        Assert.True(head.GetComponent<Collider2D>().enabled && head.enabled);
        Assert.Equal(1, GameManager.instance.score2);
    }

    [Fact]
    public void WallsStopAWalkerAndTheWallMenPushBack()
    {
        Load(Enums.GameMods.PvP);
        // With the left ManWall off, walking left from -6.5 for 60 steps stops between -7.1 and
        // -6.9, so the wall alone holds P1.
        GameObject.Find("ManWallLeft").GetComponent<ManWall>().enabled = false;
        P1.transform.position = new Vector3(-6.5f, 0);
        PlayerPool.instance.p1Move(-1);
        Engine.Steps(60);
        Assert.InRange(P1.transform.position.x, -7.1f, -6.9f);

        // With ManWall back on, P1 at -6 is pushed right: walk becomes 1 and x rises above -6. A
        // further left command leaves walk at 1.
        GameObject.Find("ManWallLeft").GetComponent<ManWall>().enabled = true;
        P1.transform.position = new Vector3(-6f, 0);
        Engine.Steps(10);
        Assert.Equal(1, PlayerPool.instance.p1movement.walk);
        Assert.True(P1.transform.position.x > -6f);
        PlayerPool.instance.p1Move(-1);
        Assert.Equal(1, PlayerPool.instance.p1movement.walk);
    }

    [Fact]
    public void AiApproachesRetreatsAndSwingsInRange()
    {
        Load(Enums.GameMods.Endless);
        AI ai = P2.GetComponent<AI>();
        // Pins every random range to (1,1) and both delays to 0, so one or two steps are enough
        // for each decision below.
        ai.moveDistanceRandom = ai.moveDelayRandom = ai.hitDistanceRandom = ai.handDelayRandom = new Vector2(1, 1);
        ai.moveDelay = ai.handDelay = 0;
        // At distance 6 the AI walks toward P1 (walk -1) with its hand up.
        P1.transform.position = new Vector3(-3, 0);
        P2.transform.position = new Vector3(3, 0);
        Engine.Steps(2);
        Assert.Equal(-1, ai.movement.walk);
        Assert.True(ai.hand.up);

        // At distance 0.5 it backs off (walk 1). At 1.2 it stops and hand.up turns false.
        P2.transform.position = new Vector3(-2.5f, 0);
        Engine.Step();
        Assert.Equal(1, ai.movement.walk);

        P2.transform.position = new Vector3(-1.8f, 0);
        Engine.Step();
        Assert.Equal(0, ai.movement.walk);
        Assert.False(ai.hand.up);

        // Once hitDistanceRange.x is zeroed and P1 is far away, it walks toward P1 again with its
        // hand raised.
        ai.hitDistanceRange.x = 0;
        P1.transform.position = new Vector3(-30, 0);
        Engine.Steps(2);
        Assert.Equal(-1, ai.movement.walk);
        Assert.True(ai.hand.up);
    }

    [Fact]
    public void CameraFollowsTheFightersWithinTheBorders()
    {
        Load(Enums.GameMods.PvP);
        Transform camera = Camera.main.transform;
        P1.transform.position = new Vector3(-7, 0);
        PlayerPool.instance.p2.transform.position = new Vector3(-5, 0);
        Engine.Steps(120);
        // The fighters' midpoint is -6, but the expected x is -12 + 8.9 = -3.1 ± 0.05, so the
        // camera stops short of following them.
        Assert.InRange(camera.position.x, -12 + 8.9f - 0.05f, -12 + 8.9f + 0.05f);

        P1.transform.position = new Vector3(0, 0);
        PlayerPool.instance.p2.transform.position = new Vector3(2, 0);
        Engine.Steps(120);
        // Between 0 and 2 the camera settles on the midpoint, 1 ± 0.1.
        Assert.InRange(camera.position.x, 0.9f, 1.1f);
    }
}
