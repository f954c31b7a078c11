// The start: does Unity's part. It loads the first scene, then reads the player's input from standard input,
// one command a line, and runs the frames between.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Each scene is a builder method registered by name in Engine.Scenes, and Start loads the Loading
// scene first. Only wait moves the game clock, so every other command acts on the frame state the
// last wait left. Commands come one per line until standard input ends.
Scenes.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    // Empty entries are dropped, so runs of spaces do not shift the arguments. A blank line yields
    // no words, which FirstOrDefault turns into null and the null case ignores.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
        case null:
            break;
        case "wait":
            // The invariant culture keeps the decimal point a dot whatever the system culture is.
            // Engine.Run turns the seconds into whole frames of 1/30 s, e.g. 0.5 gives 15 frames.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            break;
        // This guarded case must stay above the plain send, which reads words[3] and would throw
        // for a two-argument send.
        case "send" when words.Length == 3:
            GameObject.Find(words[1]).SendMessage(words[2]);
            break;
        case "send":
            // An argument that parses as an int is sent as an int; any other is sent as the raw
            // string.
            GameObject.Find(words[1]).SendMessage(words[2], int.TryParse(words[3], out int number) ? number : words[3]);
            break;
        case "trigger":
            Scenes.Trigger(words[1], words[2]);
            break;
        case "answer":
            MobileNativeDialog.open.Answer(Enum.Parse<MNDialogResult>(words[1], true));
            break;
        case "load":
            Engine.Load(words[1]);
            break;
        case "show":
            Show();
            break;
        default:
            Console.WriteLine("commands: wait SECONDS, send OBJECT METHOD [ARG], trigger OBJECT OTHER, answer YES|NO, load SCENE, show");
            break;
        }
    }
    catch (Exception e) when (e is NullReferenceException || e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
    {
        Console.WriteLine("cannot: " + line + " (no such active object, open dialog or argument)");
    }
}

static void Show()
{
    Console.WriteLine("scene " + Application.loadedLevelName);
    foreach (GameObject shown in Engine.Objects.Where(o => o.activeInHierarchy))
    {
        string shows = string.Join(", ", shown.GetComponents<Component>().Select(Describe).Where(d => d != null));
        // The rotation is printed only when its text differs from (0, 0, 0), so unturned objects
        // show just a position.
        string turned = shown.transform.eulerAngles.ToString() == "(0, 0, 0)" ? "" : " turned " + shown.transform.eulerAngles;
        Console.WriteLine("  " + shown.name + " " + shown.transform.position + turned + (shows == "" ? "" : ": " + shows));
    }
    if (MobileNativeDialog.open != null)
        Console.WriteLine("  dialog: " + MobileNativeDialog.open.title + " - " + MobileNativeDialog.open.message + " [YES] [NO]");
    foreach (string drawn in Engine.Drawn)
        Console.WriteLine("  " + drawn);
}

static string Describe(Component component)
{
    // Only Behaviours can be switched off, so TextMesh and ParticleSystem never show the mark.
    string off = component is Behaviour behaviour && !behaviour.enabled ? " (off)" : "";
    switch (component)
    {
    case GUIText text:
        return "text \"" + ("" + text.text).Replace("\n", "\\n").Replace("\t", " ") + "\"" + off;
    case GUITexture picture:
        return "texture " + picture.texture?.name + " " + picture.color + (picture.pixelInset.width > 0 ? " " + picture.pixelInset : "") + off;
    case TextMesh mesh:
        return "text \"" + mesh.text + "\"";
    case ParticleSystem particles:
        return "particles " + (particles.enableEmission ? "emitting" : "still");
    // Every object has a Transform, and Show drops the null returned here, so it never clutters
    // the list.
    case Transform _:
        return null;
    default:
        return component.GetType().Name + off;
    }
}
