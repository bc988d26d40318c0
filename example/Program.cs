// Does the engine's part for the scripts in src/. It builds the scene, sends Awake and
// Start, then reads lines "x y frames" and runs that many 0.02 s frames with the move (x, y).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UIElements;

// Objects in creation order; Send reaches them in this order, so the HUD gets each message before
// the player.
List<GameObject> scene = new();
// Each trigger with the centre of its square of side 1.
Dictionary<GameObject, Func<Vector2>> triggers = new();
// Triggers overlapping the player last frame; Add returns true only on the first overlapping
// frame, which picks OnTriggerEnter2D over OnTriggerStay2D.
HashSet<GameObject> touching = new();

GameObject Add()
{
    GameObject obj = new();
    scene.Add(obj);
    return obj;
}

GameObject Trigger<T>(float x, float y) where T : MonoBehaviour, new()
{
    GameObject obj = Add();
    obj.AddComponent<Collider2D>();
    obj.AddComponent<T>();
    // The centre is captured once; a moving trigger needs its entry replaced, as the enemy's is.
    triggers[obj] = () => new Vector2(x, y);
    return obj;
}

void Send(string message)
{
    // FindAll copies the live objects first, so one destroyed during this Send still gets the
    // message; later Sends skip it.
    scene.FindAll(obj => !obj.destroyed).ForEach(obj => obj.SendMessage(message));
}

GameObject hud = Add();
UIDocument document = hud.AddComponent<UIDocument>();
document.visualTreeAsset = Path.Combine(AppContext.BaseDirectory, "HUD.uxml");
hud.AddComponent<UIsc>();

GameObject playerObject = Add();
Rigidbody2D body = playerObject.AddComponent<Rigidbody2D>();
Collider2D collider = playerObject.AddComponent<Collider2D>();
Animator animator = playerObject.AddComponent<Animator>();
movementsc player = playerObject.AddComponent<movementsc>();
player.Movaction = new InputAction();

GameObject enemy = Trigger<Enemysc>(5, 0);
Rigidbody2D enemyBody = enemy.AddComponent<Rigidbody2D>();
enemyBody.position = new Vector2(5, 0);
triggers[enemy] = () => enemyBody.position;
Trigger<dmgscript>(-3, 0);
Trigger<healingsc>(0, 3);
GameObject pickup = Trigger<healthsc>(0, -3);

Send("Awake");
Send("Start");
VisualElement bar = document.rootVisualElement.Q<VisualElement>("HealthBar");

while (Console.ReadLine() is string line)
{
    float[] input = Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries),
        part => float.Parse(part, CultureInfo.InvariantCulture));
    player.Movaction.value = new Vector2(input[0], input[1]);
    // The count is compared as a float, so 2.5 runs frames 0, 1 and 2.
    for (int frame = 0; frame < input[2]; frame++)
    {
        Time.deltaTime = 0.02f;
        Send("Update");
        Send("FixedUpdate");
        foreach ((GameObject obj, Func<Vector2> place) in triggers)
        {
            Vector2 at = place();
            // Strict test on both axes: player at (4.1, 0) and enemy at (5, 0) differ by 0.9 and
            // touch; a destroyed trigger goes to the else branch and leaves touching.
            if (!obj.destroyed && Math.Abs(at.x - body.position.x) < 1 && Math.Abs(at.y - body.position.y) < 1)
            {
                obj.SendMessage(touching.Add(obj) ? "OnTriggerEnter2D" : "OnTriggerStay2D", collider);
            }
            else
            {
                touching.Remove(obj);
            }
        }
    }
    // One report per input line, after all its frames.
    Console.WriteLine($"player {body.position} health {player.currenthealth} bar {bar.style.width} move " +
        $"{animator.GetFloat("move X")} {animator.GetFloat("move Y")} enemy {enemyBody.position} pickup {!pickup.destroyed}");
}
