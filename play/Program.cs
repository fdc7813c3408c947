// The start program: registers the scenes (Scenes.cs), then reads commands, one a line, from standard input and plays
// them as the engine would: frames, input, taps and animation events. README lists the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

// The invariant culture makes float.Parse accept "0.5" and makes Show print dots on a machine with
// any locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
// An optional first argument seeds Random, so the same input gives the same run. The seed command
// can reseed later.
if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
string line;
while ((line = Console.ReadLine()) != null)
{
    // The line splits into at most two pieces, so the rest stays whole and scene names with
    // spaces, such as "Loading Demo", reach Do intact.
    var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    // Blank lines are skipped, as are lines whose first character is '#'. Neither is echoed.
    if (words.Length == 0 || line.StartsWith('#')) continue;
    Console.WriteLine("> " + line);
    try
    {
        Do(words[0], words.Length > 1 ? words[1].Trim() : "");
    }
    catch (Exception e)
    {
        // A failing command prints its message and the next line is still read. Examples are a
        // number that does not parse or a missing second word for axis or send.
        Console.WriteLine("error: " + e.Message);
    }
}

static void Do(string command, string rest)
{
    var words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (command)
    {
        case "seed":
            UnityEngine.Random.InitState(int.Parse(rest));
            break;
        case "load":
            // An unknown name prints a message and leaves the current scene as it is.
            if (!Engine.scenes.ContainsKey(rest)) Console.WriteLine("no scene named '" + rest + "'");
            else
            {
                // One frame, so the scene is up (its scripts started) as when it first shows.
                SceneManager.LoadScene(rest);
                Engine.Frame();
            }
            break;
        case "wait":
            // Run plays Math.Round(seconds * 60) frames, so "wait 0.5" runs 30 frames and "wait
            // 0.001" runs none.
            Engine.Run(float.Parse(rest));
            break;
        case "axis":
            CrossPlatformInputManager.SetAxis(words[0], float.Parse(words[1]));
            break;
        case "press":
            // A press is stored with the current frame number. Only the next frame run sees the
            // button down, so a wait must follow for a script to notice it.
            CrossPlatformInputManager.SetButtonDown(rest);
            break;
        case "release":
            CrossPlatformInputManager.SetButtonUp(rest);
            break;
        case "send":
            // Find looks only among active objects of the scene, so an inactive object cannot be
            // sent to.
            var target = GameObject.Find(words[0]);
            if (!target) Console.WriteLine("no active object named '" + words[0] + "'");
            else if (!Engine.Send(target, words[1])) Console.WriteLine("'" + words[0] + "' has no method '" + words[1] + "'");
            break;
        case "show":
            Show();
            break;
        default:
            Console.WriteLine("unknown command '" + command + "'");
            break;
    }
}

static void Show()
{
    Console.WriteLine($"scene '{Engine.scene}' at {Time.time:0.00} s");
    foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        Console.WriteLine($"  text {text.gameObject.name}: {text.text?.Replace("\n", " ")}");
    foreach (var image in UnityEngine.Object.FindObjectsOfType<Image>())
        Console.WriteLine($"  image {image.gameObject.name}: {image.fillAmount:0.000}");
    foreach (var slider in UnityEngine.Object.FindObjectsOfType<Slider>())
        Console.WriteLine($"  slider {slider.gameObject.name}: {slider.value:0.##}");
    foreach (var body in UnityEngine.Object.FindObjectsOfType<Rigidbody>())
        Console.WriteLine($"  position {body.gameObject.name}: {body.position}");
    // Only animators that got a trigger or bool are listed. Clearing the list after printing makes
    // each show list only what came since the previous show.
    foreach (var animator in UnityEngine.Object.FindObjectsOfType<Animator>().Where(a => a.got.Count > 0))
    {
        Console.WriteLine($"  animator {animator.gameObject.name}: {string.Join(", ", animator.got)}");
        animator.got.Clear();
    }
}
