/*
 * Reading stops at end of input or once SceneManager.loadedScene is set. After that, frames run on
 * for at most 1800 more. print turns the scene's public handles and the engine state into a text
 * report. lastEyelid carries the eyelid scale from one report to the next, so opening can be told
 * from closing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

// The host: builds the scene, then each line read names an object of room A to aim at and click.
// After each click it runs 5 simulated seconds and prints what the screen would show.
public static class Program
{
    static GameScene scene;
    static float lastEyelid;

    public static void Main()
    {
        // Makes ToString("F1") and other formatting print a dot as the decimal mark on any
        // machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        scene = new GameScene();
        Console.WriteLine("Player A stands in room A. Type the name of an object there to aim at it and click: Gauche, Droite, murC...");
        // Taken before any frame runs, so the first report compares against the starting scale.
        lastEyelid = scene.transition.paupiere1.rectTransform.localScale.y;
        scene.run(0.5f);
        print("start");
        string line;
        // The scene check comes before each read, so a load during the last 5 seconds ends reading
        // before another line is taken.
        while (SceneManager.loadedScene == null && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "")
                continue;
            // An unknown name runs no frames.
            if (!scene.click(line))
            {
                Console.WriteLine("There is no \"" + line + "\" in room A.");
                continue;
            }
            scene.run(5f);
            print("after " + line);
        }
        // Runs on until a scene loads or 30 seconds pass
        for (int frame = 0; frame < 30 * 60 && SceneManager.loadedScene == null; frame++)
            Engine.Frame();
        print("end");
    }

    static void print(string moment)
    {
        // Time is frames over 60: after 330 frames this prints 5.5 s.
        Console.WriteLine("== " + moment + " (" + (Engine.frameCount / 60f).ToString("F1") + " s)");
        string[] a = scene.words(scene.roomA), b = scene.words(scene.roomB);
        // Expects at least two active words in each room, printed as left / right.
        Console.WriteLine("  words    A: " + a[0] + " / " + a[1] + "   B: " + b[0] + " / " + b[1]);
        // A destroyed wall tests false, so it prints as gone.
        Console.WriteLine("  walls    " + string.Join(", ", Array.ConvertAll(scene.walls, wall => wall.name + " " + (wall ? wall.GetComponent<Renderer>().material.name : "gone"))));
        // A tag counts while any active object carries it.
        string[] effects = Array.FindAll(GameScene.effectTags, tag => GameObject.FindGameObjectsWithTag(tag).Length > 0);
        Console.WriteLine("  shown    " + (effects.Length > 0 ? string.Join(", ", effects) : "no fire, no water"));
        Sound[] playing = Array.FindAll(scene.audioManager.sounds, sound => sound.source.isPlaying);
        Console.WriteLine("  sounds   " + (playing.Length > 0 ? string.Join(", ", Array.ConvertAll(playing, sound => sound.name)) : "none"));

        Camera camera = scene.mainCamera.GetComponent<Camera>();
        bool saturation = scene.colorGrading.enabled.value;
        Console.WriteLine("  A        at " + scene.playerA.transform.position + ", scale " + scene.playerA.transform.localScale
            + ", field of view " + camera.fieldOfView.ToString("F1")
            + (scene.playerA.GetComponent<FirstPersonController>().movementAllowed ? ", may walk" : ", can't walk")
            + (camera.projectionMatrix.m00 < 0 ? ", image mirrored" : ", image normal")
            + (saturation ? ", saturation " + scene.colorGrading.saturation.value : ", saturation off"));

        Animator animator = scene.playerB.GetComponent<Animator>();
        string[] states = Array.FindAll(new[] { "isWalking", "isWaving", "isHappy", "isReacting" }, animator.GetBool);
        List<string> drivers = new List<string>();
        if (scene.playerB.GetComponent<RotateCharacterScript>().active) drivers.Add("look (RotateCharacterScript)");
        if (scene.playerB.GetComponent<NPC_nav>().active) drivers.Add("walk (NPC_nav)");
        if (scene.playerB.GetComponent<NPC_follow>().active) drivers.Add("follow A (NPC_follow)");
        if (scene.playerB.GetComponent<RotationOverHim>().active) drivers.Add("spin (RotationOverHim)");
        // Only a non-kinematic body is moved by fall() each frame.
        if (!scene.playerB.GetComponent<Rigidbody>().isKinematic) drivers.Add("falling");
        Console.WriteLine("  B        at " + scene.playerB.transform.position + ", scale " + scene.playerB.transform.localScale
            + ", animator " + (states.Length > 0 ? string.Join(" ", states) : "idle")
            + ", moved by " + (drivers.Count > 0 ? string.Join(", ", drivers) : "nothing"));

        float eyelid = scene.transition.paupiere1.rectTransform.localScale.y;
        // Between the ends, a smaller scale than last time means opening: going from 550 to 300
        // prints "opening (300 of 550)".
        string eyes = eyelid <= 0 ? "open" : eyelid >= 550 ? "closed" : (eyelid < lastEyelid ? "opening" : "closing") + " (" + eyelid.ToString("F0") + " of 550)";
        lastEyelid = eyelid;
        Console.WriteLine("  eyelids  " + eyes);
        Console.WriteLine("  cursor   " + Cursor.lockState + (Cursor.visible ? ", visible" : ", hidden") + ", sprite " + scene.cursor.sprite.name);
        // Null until a scene is loaded.
        Console.WriteLine("  scene    " + (SceneManager.loadedScene ?? "this one"));
    }
}
