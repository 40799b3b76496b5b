// The host's part: builds the scene in code, setting the public fields as the editor would, and plays
// it at 60 frames a second from commands typed one a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Builds a fixed scene of objects and scripts in code, wires their public references, then reads
// commands from standard input until it ends, turning each into frames, trigger calls or a method
// call on an object's script. Objects register themselves when made, so the order here is the
// order their scripts run each frame, and an object looked up by name must already exist. After
// every command, recognised or not, a status line gives the player's position and yaw and the
// camera's position. The invariant culture makes every parsed and printed number use a dot.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Each frame advances time by a sixtieth of a second, so waiting 0.1 seconds takes six frames.
const float step = 1f / 60;

// Objects that the scene starts hidden start so without a printed line, as a scene file holds them.
GameObject Make(string name, bool shown = true) => new GameObject(name) { activeSelf = shown };

var player = Make("Player");
var move = player.AddComponent<PlayerMove>();
move.body = Make("Body");
move.body.AddComponent<Animator>().enabled = false;
move.leg1 = Make("Leg1");
move.leg2 = Make("Leg2");
// Setting activeSelf at creation skips SetActive, so no line is printed, and Find cannot reach
// these objects until a script shows them.
move.leg1_2 = Make("Leg1_2", false);
move.leg2_2 = Make("Leg2_2", false);
move.pressButtonTooltip = Make("Tooltip", false);
move.completedPanel = Make("CompletedPanel", false);
move.doorController = Make("Doors");
var doors = move.doorController.AddComponent<OpenDoor>();
doors.door1 = Make("Door1");
doors.door2 = Make("Door2", false);
var camera = Make("Camera");
camera.AddComponent<CameraFollow>().player = player;
// The enter and exit commands look these objects up by name, so each needs a Collider.
foreach (var name in new[] { "Button", "WrongDoorButton", "Finish", "GameOverCollider" })
{
    Make(name).AddComponent<Collider>();
}
foreach (var name in new[] { "DoorSound", "WrongDoorSound", "CompletedSound", "SoundSource" })
{
    Make(name).AddComponent<AudioSource>();
}
var pause = Make("Pause");
var openPauseMenu = pause.AddComponent<OpenPauseMenu>();
pause.AddComponent<AudioSource>();
var pauseMenu = Make("PauseMenu", false);
var controls = pauseMenu.AddComponent<PauseMenuControls>();
controls.buttonClickSound = new AudioClip { name = "Click" };
controls.dialogOpenSound = new AudioClip { name = "DialogOpen" };
// Find returns only active objects that already exist, so this lookup must come after the loop
// that makes SoundSource.
controls.soundSource = GameObject.Find("SoundSource");
controls.player = openPauseMenu.player = player;
controls.pauseMenu = openPauseMenu.pauseMenu = pauseMenu;
controls.exitDialog = Make("ExitDialog", false);
var mainMenu = Make("MainMenu");
mainMenu.AddComponent<BtnLoadScene>();
mainMenu.AddComponent<AudioSource>();
var fullscreen = Make("Fullscreen");
fullscreen.AddComponent<Toggle>();
fullscreen.AddComponent<OpenFullscreen>();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
    // IsDefined rejects a number such as 7, which TryParse alone would accept as a key.
    if (words.Length == 3 && words[0] == "hold" && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key)
        && int.TryParse(words[2], out int frames))
    {
        // The key is held for the given count, then one frame with no key lets scripts see the
        // release, so the next hold starts with a fresh press; hold W 60 runs 61 frames.
        for (int i = 0; i < frames; i++)
        {
            MonoBehaviour.Frame(step, key);
        }
        MonoBehaviour.Frame(step);
    }
    else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
    {
        // The count is rounded: wait 0.1 gives 6 frames, and a negative time gives none.
        for (int i = 0; i < Math.Round(seconds / step); i++)
        {
            MonoBehaviour.Frame(step);
        }
    }
    else if (words.Length == 2 && (words[0] == "enter" || words[0] == "exit"))
    {
        // Physics calls the player's trigger only while the player is active.
        var collider = target?.GetComponent<Collider>();
        // Null when the object is hidden, because Find skips it, or when it has no Collider.
        if (collider == null)
        {
            Console.WriteLine($"no active collider {words[1]}");
        }
        else if (player.activeSelf && words[0] == "enter")
        {
            move.OnTriggerEnter(collider);
        }
        else if (player.activeSelf)
        {
            move.OnTriggerExit(collider);
        }
    }
    else if ((words.Length == 3 || words.Length == 4) && words[0] == "click")
    {
        // As a button's On Click: the public method of the object's script, with the text where it takes one.
        var script = target?.GetComponent<MonoBehaviour>();
        // The first MonoBehaviour on the object is the script, and only a public method with
        // exactly this name is found.
        var method = script?.GetType().GetMethod(words[2]);
        if (method == null)
        {
            Console.WriteLine($"no active object {words[1]} with {words[2]}");
        }
        else
        {
            var toggle = target.GetComponent<Toggle>();
            if (toggle != null)
            {
                // The toggle flips before the call, so the method reads the new state.
                toggle.isOn = !toggle.isOn;
            }
            // A method with one parameter gets the fourth word, or an empty string when there is
            // none.
            method.Invoke(script, method.GetParameters().Length == 1 ? new object[] { words.Length == 4 ? words[3] : "" } : null);
        }
    }
    else
    {
        Console.WriteLine($"unknown command: {line}");
    }
    // The tests cut the output after this line, so it must start with player and close every
    // command.
    Vector3 p = player.transform.position, c = camera.transform.position;
    Console.WriteLine($"player ({p.x:F2}, {p.y:F2}, {p.z:F2}) yaw {player.transform.eulerAngles.y:F2}, camera ({c.x:F2}, {c.y:F2}, {c.z:F2})");
}
