/*
 * Builds the scene in its constructor. Engine.Reset first clears the engine's state. Then make,
 * image, word and wall create each object, and components are added and their fields filled before
 * any frame runs. The public fields are the handles the host reads back. Afterwards click and run
 * step Engine.Frame to drive the game, and words reads back a room's text.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

// The game's scene, built in code as the editor would hold it: one object for each thing the
// scripts look up, with their inspector fields set. Room A spans x -5..5, room B x 5..15.
public class GameScene
{
    public static readonly string[] soundNames = { "Curseur", "happy", "sad", "happy+sad", "fire caution", "fire danger", "eau ambiance", "eau montee", "mur" };
    /// <summary>
    /// Tags ending in " B" or starting with "OceanB" get an object in room B, the rest an object in
    /// room A; the host reports a tag as shown while an active object carries it.
    /// </summary>
    public static readonly string[] effectTags = { "Feu", "Feu calme", "Feu dechaine", "Feu B", "Feu calme B", "Feu dechaine B", "OceanA", "OceanA calme", "OceanA dechaine", "OceanB", "OceanB calme", "OceanB dechaine" };

    public GameObject controllerObject, playerA, mainCamera, playerB, roomA, roomB, murC;
    public GameObject[] walls;
    public AudioManager audioManager;
    public TransitionClinOeil transition;
    public Image cursor;
    public Sprite cursorBase = new Sprite { name = "cursorBase" }, cursorSelection = new Sprite { name = "cursorSelection" };
    /// <summary>
    /// The same instance goes into the camera's profile below, so its enabled and saturation show
    /// whatever is written through that profile.
    /// </summary>
    public ColorGrading colorGrading = new ColorGrading();

    public GameScene()
    {
        // Must run first: each GameObject constructor adds the object to the list that Reset
        // clears, so objects made before it would be dropped.
        Engine.Reset();
        Material plain = material("plain");

        controllerObject = make("QuestionController", 0, 0, 0);
        QuestionControllerScript controller = controllerObject.AddComponent<QuestionControllerScript>();
        EndGameScript endGame = controllerObject.AddComponent<EndGameScript>();
        // Once startTimer is set, EndGameScript waits these 5 seconds, then calls
        // CloseEyesNextScene on the TransitionClinOeil, first setting its nextScene to deathScene
        // when finDeath is set.
        endGame.timeBeforeEnd = 5f;
        endGame.deathScene = "FinMort";

        audioManager = make("AudioManager", 0, 0, 0).AddComponent<AudioManager>();
        audioManager.sounds = Array.ConvertAll(soundNames, name => new Sound { name = name, clip = new AudioClip { name = name }, volume = 1, pitch = 1, loop = name != "Curseur" && name != "mur" });

        GameObject canvas = make("TransitionClinOeil", 0, 0, 0);
        transition = canvas.AddComponent<TransitionClinOeil>();
        // The host reads an eyelid y scale of 550 as closed and 0 as open, so both eyelids start
        // closed.
        transition.paupiere1 = image("Paupiere 1", canvas, new Vector3(800, 550, 0));
        transition.paupiere2 = image("Paupiere 2", canvas, new Vector3(800, 550, 0));
        transition.nextScene = "Fin";
        cursor = image("Cursor", canvas, new Vector3(1, 1, 1));
        cursor.sprite = cursorBase;

        roomA = make("Salle A", 0, 0, 0, null, "SalleA");
        roomA.transform.localScale = new Vector3(10, 4, 8);
        roomB = make("Salle B", 10, 0, 0, null, "SalleB");
        roomB.transform.localScale = new Vector3(10, 4, 8);

        playerA = make("Player A", 0, 1, -3);
        RayCasting rayCasting = playerA.AddComponent<RayCasting>();
        rayCasting.cursorUI = cursor;
        rayCasting.cursorBase = cursorBase;
        rayCasting.cursorSelection = cursorSelection;
        playerA.AddComponent<CharacterController>();
        // Kinematic so that the frame loop, which calls fall() only on non-kinematic bodies, never
        // drops A.
        playerA.AddComponent<Rigidbody>().isKinematic = true;
        playerA.AddComponent<FirstPersonController>();

        // Tagged MainCamera, as Camera.main looks for; each frame sends OnPreCull, OnPreRender and
        // OnPostRender only to Camera.main's scripts, such as InvertCamera.
        mainCamera = make("Main Camera", 0, 1.6f, -3, playerA, "MainCamera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<InvertCamera>();
        // Disabled: the frame loop still sends it Awake, but no Start or Update until enabled is
        // set.
        mainCamera.AddComponent<SaturationScript>().enabled = false;
        mainCamera.AddComponent<PostProcessVolume>().profile = new PostProcessProfile { settings = { colorGrading } };

        playerB = make("Player B", 10, 0, 0);
        RotateCharacterScript look = playerB.AddComponent<RotateCharacterScript>();
        look.head = make("Head", 10, 1.6f, 0, playerB);
        look.active = false;
        playerB.AddComponent<NPC_follow>().player = playerA;
        playerB.AddComponent<Animator>();
        playerB.AddComponent<NPC_nav>();
        playerB.AddComponent<RotationOverHim>();
        // Agents move before Update in each frame, so a destination set by NPC_nav or NPC_follow
        // in Update takes effect on the next frame.
        playerB.AddComponent<NavMeshAgent>();
        playerB.AddComponent<Rigidbody>().isKinematic = true;
        playerB.AddComponent<BoxCollider>();
        playerB.AddComponent<CapsuleCollider>();

        // Left word before right word in each room
        word("Gauche", "GOOD MORNING", roomA, -1.5f, controllerObject);
        word("Droite", "GOOD EVENING", roomA, 1.5f, controllerObject);
        // Room B's pair mirrors room A's around its centre x 10; the host prints words()[0] and
        // [1] as left and right, so this order matters.
        word("Gauche", "GOOD MORNING", roomB, 8.5f, controllerObject);
        word("Droite", "GOOD EVENING", roomB, 11.5f, controllerObject);

        foreach (string tag in effectTags)
        {
            // For example "Feu calme B" and "OceanB" go to room B at x 12, while "Feu" and "OceanA
            // calme" go to room A at x -2.
            bool inB = tag.EndsWith(" B") || tag.StartsWith("OceanB");
            make(tag, inB ? 12 : -2, 0.5f, 2, inB ? roomB : roomA, tag);
        }
        // The host prints the walls in this order; the two middle walls stand at x 4.9 and 5.1,
        // either side of the rooms' shared edge at x 5.
        walls = new[] {
            wall("MursA", "MursA", roomA, 0, -4, new Vector3(10, 4, 0.2f), plain),
            wall("MurAmilieu", "MurAmilieu", roomA, 4.9f, 0, new Vector3(0.2f, 4, 8), plain),
            wall("MursB", "MursB", roomB, 10, -4, new Vector3(10, 4, 0.2f), plain),
            wall("MurBmilieu", "MurBmilieu", roomB, 5.1f, 0, new Vector3(0.2f, 4, 8), plain),
            murC = wall("murC", "Untagged", roomA, -5, 0, new Vector3(0.2f, 4, 8), plain) };
        // murC, at room A's left end x -5 and untagged, is the only wall given a collider, as each
        // word has.
        murC.AddComponent<BoxCollider>();

        controller.playerA = playerA;
        controller.playerB = playerB;
        controller.roomA = roomA;
        controller.roomB = roomB;
        // Materials carry only a name; the host prints each wall's material name.
        controller.good_morning = material("good_morning");
        controller.good_evening = material("good_evening");
        controller.blue = material("blue");
        controller.pink = material("pink");
        controller.glass = material("glass");
        controller.waypoints = new[] { make("Waypoint 0", 12, 0, -2, roomB), make("Waypoint 1", 13, 0, 2, roomB), make("Waypoint 2", 8, 0, 2, roomB) };
        controller.murC = murC;
        controller.transitionClinOeilObject = canvas;
        controller.bonhommePatate = new Texture2D { name = "bonhommePatate" };
        controller.milieuSalleA = make("milieuSalleA", 0, 1, 0, roomA);
        make("Disorder point", 2, 0, 0, roomA, "disorder");
        make("Aller-retour point", 2, 0, -2, roomA, "aller-retour");
    }

    /// <summary>
    /// SetParent keeps the world position, so x, y, z are world coordinates even under a parent:
    /// Head made at (10, 1.6, 0) under B at (10, 0, 0) stays there.
    /// </summary>
    static GameObject make(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
    {
        GameObject made = new GameObject(name);
        made.tag = tag;
        made.transform.position = new Vector3(x, y, z);
        if (parent != null)
            made.transform.SetParent(parent.transform);
        return made;
    }

    static Material material(string name) => new Material { name = name };

    static Image image(string name, GameObject parent, Vector3 scale)
    {
        GameObject made = new GameObject(name, typeof(RectTransform));
        made.transform.SetParent(parent.transform);
        made.transform.localScale = scale;
        return made.AddComponent<Image>();
    }

    static void word(string name, string text, GameObject room, float x, GameObject controller)
    {
        GameObject made = make(name, x, 2, 3.9f, room, "Text");
        made.transform.localScale = new Vector3(2, 0.5f, 0.1f);
        made.AddComponent<TextMeshPro>().text = text;
        made.AddComponent<BoxCollider>();
        made.AddComponent<QuestionsScript>().questionController = controller;
    }

    static GameObject wall(string name, string tag, GameObject room, float x, float z, Vector3 scale, Material material)
    {
        GameObject made = make(name, x, 2, z, room, tag);
        made.transform.localScale = scale;
        made.AddComponent<Renderer>().material = material;
        return made;
    }

    // Turns A's camera toward the named object of room A and presses the left button for one
    // frame; false when room A holds no such object.
    public bool click(string name)
    {
        // Includes room A itself and inactive descendants; the first name match in
        // parent-then-children order wins.
        Transform target = Array.Find(roomA.GetComponentsInChildren<Transform>(true), t => t.name == name);
        if (target == null)
            return false;
        mainCamera.transform.rotation = Quaternion.LookRotation(target.position - mainCamera.transform.position);
        // The press lasts this one frame, since Engine.Frame clears Input.pressed at its end.
        Input.PressMouseButton(0);
        Engine.Frame();
        return true;
    }

    public void run(float seconds)
    {
        // 60 frames per simulated second: run(5f) steps 300 frames, run(0.5f) steps 30.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            Engine.Frame();
    }

    /// <summary>
    /// Active words only, the room first and then its children in parenting order.
    /// </summary>
    public string[] words(GameObject room) => Array.ConvertAll(room.GetComponentsInChildren<TextMeshPro>(), text => text.text);
}
