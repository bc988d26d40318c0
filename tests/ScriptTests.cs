/*
 * Unit tests that drive the src scripts through the stub engine by hand, with no frame loop. xUnit
 * makes a new instance per test, so the constructor rebuilds the HUD and player and reads the
 * HealthBar element. Tests then send single messages through Send with a chosen Time.deltaTime and
 * check positions, health, bar width and destroyed flags.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UIElements;
using Xunit;

public class ScriptTests
{
    readonly VisualElement bar;
    readonly GameObject playerObject = Make<movementsc>();
    readonly movementsc player;
    readonly Collider2D collider;

    public ScriptTests()
    {
        GameObject hud = new();
        hud.AddComponent<UIDocument>().visualTreeAsset = Path.Combine(AppContext.BaseDirectory, "HUD.uxml");
        hud.AddComponent<UIsc>();
        Send(hud, "Awake");
        Send(hud, "Start");
        bar = hud.GetComponent<UIDocument>().rootVisualElement.Q<VisualElement>("HealthBar");
        player = playerObject.GetComponent<movementsc>();
        player.Movaction = new InputAction();
        // Collider and Animator are added before Start is sent, so lookups made in Start can find
        // them; collider is also the argument the trigger tests pass.
        collider = playerObject.AddComponent<Collider2D>();
        playerObject.AddComponent<Animator>();
        Send(playerObject, "Start");
    }

    static GameObject Make<T>() where T : MonoBehaviour, new()
    {
        GameObject obj = new();
        obj.AddComponent<Rigidbody2D>();
        obj.AddComponent<T>();
        return obj;
    }

    /// <summary>
    /// Time.deltaTime is static and keeps this value after the call; the default 0 means the
    /// message sees no time pass.
    /// </summary>
    static void Send(GameObject obj, string message, float deltaTime = 0, object value = null)
    {
        Time.deltaTime = deltaTime;
        obj.SendMessage(message, value);
    }

    [Fact]
    public void PlayerMoves()
    {
        player.Movaction.value = new Vector2(1, 0);
        Send(playerObject, "Update", 0.5f);
        Assert.Equal(3f, playerObject.GetComponent<Rigidbody2D>().position.x, 3);
        Assert.Equal(1f, playerObject.GetComponent<Animator>().GetFloat("move X"));
    }

    [Fact]
    public void HealthIsClampedShownAndDroppedWhileInvincible()
    {
        StringWriter log = new();
        Console.SetOut(log);
        player.changehealth(-1);
        // Only the first hit is expected to count: 100 becomes 99, so the bar width is 99.
        player.changehealth(-1);
        Assert.Equal(99f, bar.style.width.value, 3);
        Assert.Contains("99/100", log.ToString());
        Send(playerObject, "Update", 1.9f);
        // At 1.9 s the +5 is still ignored; 0.2 s later it lands and is clamped to 100.
        player.changehealth(5);
        Assert.Equal(99, player.currenthealth);
        Send(playerObject, "Update", 0.2f);
        player.changehealth(5);
        Assert.Equal(100, player.currenthealth);
        Send(playerObject, "Update", 2.1f);
        player.changehealth(-200);
        Assert.Equal(0f, bar.style.width.value);
    }

    [Fact]
    public void HudBarFollowsSetHealthValue()
    {
        Assert.Equal(100f, bar.style.width.value);
        UIsc.Instance.SetHealthValue(0.5f);
        Assert.Equal(50f, bar.style.width.value);
    }

    [Fact]
    public void EnemyTurnsAfter3sThenEveryChangetime()
    {
        GameObject enemy = Make<Enemysc>();
        Send(enemy, "Start");
        // changetime is set after Start, yet the first turn waits past 3 s: 0.1 s of FixedUpdate
        // takes x to 0.3, after 3.1 s of Update back to 0, and 1.1 s later out to 0.3 again.
        enemy.GetComponent<Enemysc>().changetime = 1;
        foreach ((float wait, float x) in new[] { (2.9f, 0.3f), (0.2f, 0f), (1.1f, 0.3f) })
        {
            Send(enemy, "Update", wait);
            Send(enemy, "FixedUpdate", 0.1f);
            Assert.Equal(x, enemy.GetComponent<Rigidbody2D>().position.x, 3);
        }
    }

    [Fact]
    public void EnemyAndDamageZoneHurtOnlyThePlayer()
    {
        foreach (GameObject hurter in new[] { Make<Enemysc>(), Make<dmgscript>() })
        {
            // before is read after this foreign hit, so had it hurt the player, invincibility
            // would block the next hit and the assert fail.
            Send(hurter, "OnTriggerStay2D", 0, new GameObject().AddComponent<Collider2D>());
            int before = player.currenthealth;
            Send(hurter, "OnTriggerStay2D", 0, collider);
            Assert.Equal(before - 1, player.currenthealth);
            Send(playerObject, "Update", 2.1f);
        }
    }

    [Fact]
    public void HealingZoneHealsOncePerHealtime()
    {
        GameObject zone = Make<healingsc>();
        Send(zone, "OnTriggerStay2D", 0, collider);
        player.currenthealth = 97;
        Send(zone, "OnTriggerStay2D", 0, collider);
        // Clears any invincibility from the 97 to 98 heal, so the zone's timer alone decides: no
        // heal at 1.9 s, one at 2.1 s.
        Send(playerObject, "Update", 2.1f);
        Send(zone, "Update", 1.9f);
        Send(zone, "OnTriggerStay2D", 0, collider);
        Assert.Equal(98, player.currenthealth);
        Send(zone, "Update", 0.2f);
        Send(zone, "OnTriggerStay2D", 0, collider);
        Assert.Equal(99, player.currenthealth);
    }

    [Fact]
    public void PickupHealsAndGoesOnlyBelowMaxhealth()
    {
        GameObject pickup = Make<healthsc>();
        Send(pickup, "OnTriggerEnter2D", 0, collider);
        Assert.False(pickup.destroyed);
        player.currenthealth = 99;
        Send(pickup, "OnTriggerEnter2D", 0, collider);
        Assert.Equal(100, player.currenthealth);
        Assert.True(pickup.destroyed);
    }
}
