/*
 * Drives the game from typed commands in place of a player. The constructor installs Scenes.Build
 * as the engine's scene loader, builds scene1 and steps one frame. Run then picks an action by a
 * line's first word and its word count. Actions find objects by name, send them button or mouse
 * messages, and advance time through Frame, which steps once more when a level was built during
 * the step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Plays the Unity player's part: boots scene1, runs frames at a fixed frame time, loads the
// levels that the game asks for, and takes typed input one command a line.
public class Host
{
    public const float FrameTime = 0.02f;

    public Host()
    {
        // This must be set before the first EndOfFrame, which passes the pending level name to
        // SceneLoader.
        Engine.SceneLoader = Scenes.Build;
        Application.LoadLevel("scene1");
        // This builds scene1 at once without advancing Time, so the Frame after it is the first
        // step that runs the new scripts' Start and Update.
        Engine.EndOfFrame();
        Frame();
    }

    // Returns false on quit.
    public bool Run(string line)
    {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        if (w[0] == "quit") return false;
        // Each command needs its exact word count, or it falls through to the usage line. For
        // drag, IsNumber checks X, Y and the optional N, and N is cast to int, so 'drag dp 1 2
        // 2.7' makes 2 moves.
        if (w[0] == "load" && w.Length == 2) Load(w[1]);
        else if (w[0] == "click" && w.Length == 2) Tap(w[1], b => b.messageName);
        else if (w[0] == "press" && w.Length == 2) Tap(w[1], b => b.pressedMessageName);
        else if (w[0] == "release" && w.Length == 2) Tap(w[1], b => b.releasedMessageName);
        else if (w[0] == "drag" && (w.Length == 4 || w.Length == 5) && IsNumber(w, 2)) Drag(w[1], Scenes.Number(w[2]), Scenes.Number(w[3]), w.Length == 5 ? (int)Scenes.Number(w[4]) : 1);
        else if (w[0] == "wait" && w.Length == 2 && IsNumber(w, 1)) Wait(Scenes.Number(w[1]));
        else if (w[0] == "look" && w.Length == 2) Look(w[1]);
        else Console.WriteLine("unknown command: " + line.Trim() + " (load SCENE, click NAME, press NAME, release NAME, drag NAME X Y [N], wait SECONDS, look NAME, quit)");
        return true;
    }

    // A level loads at the end of a frame: one more frame starts its scripts.
    public void Frame()
    {
        // Scenes.Loads counts builds. If a script calls LoadLevel during the step, EndOfFrame
        // builds the level and raises Loads, so a second step runs the new scene's Start methods
        // and time moves 0.04 instead of 0.02.
        int loads = Scenes.Loads;
        Engine.Step(FrameTime);
        if (Scenes.Loads != loads) Engine.Step(FrameTime);
    }

    /// <summary>
    /// The frame count is seconds / FrameTime rounded half to even: 1 second gives 50 frames, and
    /// 0.01 gives 0.5, which rounds to none.
    /// </summary>
    public void Wait(float seconds) { for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame(); }

    void Load(string scene)
    {
        if (!Scenes.Has(scene)) { Console.WriteLine("no scene " + scene); return; }
        Application.LoadLevel(scene);
        Frame();
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("no object " + name + " in " + Engine.loadedLevel);
        return go;
    }

    void Tap(string name, Func<tk2dButton, string> message)
    {
        GameObject go = Find(name);
        if (go == null) return;
        tk2dButton button = go.GetComponent<tk2dButton>();
        // message picks the name for the command. So click on a button set up with pressed and
        // released names reports no such button, and so does press on a plain button.
        if (button == null || string.IsNullOrEmpty(message(button))) Console.WriteLine(name + " is no such button");
        else if (!button.enabled) Console.WriteLine(name + " is disabled");
        else button.targetObject.SendMessage(message(button), button.messageArgument);
        Frame();
    }

    // Mouse down on the object, moves with the mouse at the world point, then mouse up.
    void Drag(string name, float x, float y, int moves)
    {
        GameObject go = Find(name);
        if (go == null) return;
        // Scenes gives no object a BoxCollider, so only objects whose scripts add one can be
        // dragged.
        if (go.GetComponent<BoxCollider>() == null) { Console.WriteLine(name + " has no collider: it can't be dragged now"); return; }
        Input.mousePosition = go.transform.position;
        go.SendMessage("OnMouseDown");
        Frame();
        // The mouse jumps straight to the target, so all N drag messages see the same point.
        Input.mousePosition = new Vector3(x, y);
        for (int i = 0; i < moves; i++) { go.SendMessage("OnMouseDrag"); Frame(); }
        go.SendMessage("OnMouseUp");
        Frame();
    }

    void Look(string name)
    {
        GameObject go = Find(name);
        if (go == null) return;
        tk2dSprite sprite = go.GetComponent<tk2dSprite>();
        var playing = new List<string>();
        if (go.GetComponent<AudioSource>() != null && go.GetComponent<AudioSource>().isPlaying) playing.Add("sound");
        if (go.GetComponent<ParticleSystem>() != null && go.GetComponent<ParticleSystem>().isPlaying) playing.Add("particles");
        if (go.GetComponent<tk2dSpriteAnimator>() != null && go.GetComponent<tk2dSpriteAnimator>().Playing) playing.Add("animation");
        tk2dButton button = go.GetComponent<tk2dButton>();
        var scripts = new List<string>();
        foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
            if (b.GetType().Assembly != typeof(GameObject).Assembly) scripts.Add(b.GetType().Name);
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "{0}: position {1} rotation {2} scale {3}, sprite '{4}' alpha {5:0.00} order {6}, playing: {7}, button: {8}, scripts: {9}",
            name, go.transform.position, go.transform.localEulerAngles, go.transform.localScale,
            sprite == null ? "" : sprite.spriteName, sprite == null ? 0 : sprite.color.a, sprite == null ? 0 : sprite.SortingOrder,
            playing.Count == 0 ? "nothing" : string.Join(" ", playing),
            button == null ? "none" : button.enabled ? "enabled" : "disabled",
            scripts.Count == 0 ? "none" : string.Join(" ", scripts)));
    }

    static bool IsNumber(string[] w, int from)
    {
        float n;
        for (int i = from; i < w.Length; i++)
            if (!float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n)) return false;
        return true;
    }

}
