/*
 * Runs a fixed sequence of two-choice questions shown in two rooms, A and B, reacting to each
 * click on the left ("Gauche") or right ("Droite") option. clickQuestion starts the nextStep
 * coroutine. For the current step, nextStep has the NPC on playerB react in playerBChoice, changes
 * the scenery in changeEnvironnement, writes the next pair of labels in updateQuestion, and then
 * advances step. Each of the three switches reads the same step value. Some of the scenery depends
 * on the clicked side and some on the coin flip choix_B, which is redrawn at most steps. Flags set
 * at earlier steps (feu_allume_A, grand, retourne, happyA, cautionA and others) decide what later
 * steps do, so the steps only make sense in order. Awake caches tagged objects and hides them
 * before any step can show them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.AI;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class QuestionControllerScript : MonoBehaviour
{
    /// <summary>
    /// Taken from playerA; its clickable flag is set back to true at the end of every nextStep so
    /// the next choice can be taken.
    /// </summary>
    private RayCasting raycastScript;

    /// <summary>
    /// Current question index, from 0 in Awake up to 13; it picks the case in all three switches
    /// and rises by one per finished nextStep. From 14 on, every switch falls through to default.
    /// </summary>
    private int step;

    public GameObject playerA;
    public GameObject playerB;
    
    /// <summary>
    /// Fire objects for room A, cached by tag in Awake and hidden there; step 3 shows them and step
    /// 7 swaps or hides them.
    /// </summary>
    private GameObject[] feu;
    private GameObject[] feu_calme;
    private GameObject[] feu_dechaine;
    
    /// <summary>
    /// Fire objects for room B, handled like the room A arrays but switched on by choix_B instead
    /// of the click.
    /// </summary>
    private GameObject[] feuB;
    private GameObject[] feu_calme_B;
    private GameObject[] feu_dechaine_B;

    /// <summary>
    /// Water objects, cached and hidden in Awake the same way; the calm and raging sets only appear
    /// at step 7, in place of eauA or eauB.
    /// </summary>
    private GameObject[] eauB;
    private GameObject[] eauA;
    private GameObject[] eauA_dechaine;
    private GameObject[] eauB_dechaine;
    private GameObject[] eauA_calme;
    private GameObject[] eauB_calme;

    private RotateCharacterScript playerBRotateScript;

    public GameObject roomA;
    public GameObject roomB;

    /// <summary>
    /// The four option labels, two per room; updateQuestion writes them and playerBChoice uses them
    /// as turning targets for playerB.
    /// </summary>
    private TextMeshPro TextAGauche;
    private TextMeshPro TextADroite;
    private TextMeshPro TextBGauche;
    private TextMeshPro TextBDroite;

    public Material good_morning;
    public Material good_evening;

    public Material blue;
    public Material pink;

    public Material glass;

    /// <summary>
    /// Scratch array that is refilled by a fresh tag search every time a wall group is recoloured
    /// or destroyed.
    /// </summary>
    private GameObject[] murs;
    
    /// <summary>
    /// Scratch array for the room pieces tagged SalleA or SalleB that step 11 resizes.
    /// </summary>
    private GameObject[] salle;

    private InvertCamera _invertCamera;

    private NPC_follow NPC_follow;
    
    private Animator animator;
    
    private NPC_nav navigator;

    private GameObject[] texteB;
    private GameObject[] lumiereB;

    /// <summary>
    /// Only indices 1 and 2 are read (steps 5 and 12), so at least three entries must be assigned.
    /// </summary>
    public GameObject[] waypoints;
    /// <summary>
    /// Filled from the "disorder" tag in Awake; only element 0 is used, as the step 8 destination.
    /// </summary>
    private GameObject[] navigation_point;
    
    /// <summary>
    /// Filled from the "aller-retour" tag in Awake; only element 0 is used, as a step 10
    /// destination.
    /// </summary>
    private GameObject[] aller_retour;

    private RotationOverHim rotator;

    /// <summary>
    /// Random 0 or 1, redrawn by most changeEnvironnement cases; it decides the half of each change
    /// that does not follow the click.
    /// </summary>
    private int choix_B;
    /// <summary>
    /// feu_allume_A/B record that fire rather than water was shown at step 3, and step 7 and step
    /// 12 branch on them. grand records the doubling of playerB at step 5 and retourne the flip at
    /// step 10, and step 10 and step 11 read both.
    /// </summary>
    private bool feu_allume_A;
    private bool feu_allume_B;
    private bool retourne;
    private bool grand;
    private bool grand_A;
    /// <summary>
    /// happyA comes from choix_B and happyB from the click at step 1; at step 12 they decide
    /// whether a mixed happy and sad track replaces the current one.
    /// </summary>
    private bool happyA;
    private bool happyB;
    /// <summary>
    /// Set at step 7 when the calm branch is taken; cautionA picks which ambience plays at step 12,
    /// and cautionB is only written.
    /// </summary>
    private bool cautionA;
    private bool cautionB;

    /// <summary>
    /// Scratch vectors; position also holds a scale at step 5, where it is assigned to localScale.
    /// </summary>
    private Vector3 position;
    private Vector3 scale;
    private Vector3 rotation;
    
    /// <summary>
    /// Removed with Destroy at step 13 when choix_B is 0.
    /// </summary>
    public GameObject murC;
    
    public GameObject transitionClinOeilObject;
    
    private TransitionClinOeil transitionClinOeilScript;

    private EndGameScript _endGame;

    public Texture2D bonhommePatate;

    /// <summary>
    /// Target that playerA is teleported to at step 11.
    /// </summary>
    public GameObject milieuSalleA;
    
    void Awake()
    {
        // Change the cursor to bonhommePatate
        Cursor.SetCursor(bonhommePatate, Vector2.zero, CursorMode.Auto);
        
        // Locked keeps the pointer at the screen centre, which is where RayCasting on player A
        // aims, while visible keeps the custom cursor drawn there.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = true;

        // Read from this same GameObject; step 13 sets its startTimer and finDeath flags.
        _endGame = gameObject.GetComponent<EndGameScript>();

        transitionClinOeilScript = transitionClinOeilObject.GetComponent<TransitionClinOeil>();
        // Step 10 sets flipHorizontal on this component of the main camera.
        _invertCamera = Camera.main.GetComponent<InvertCamera>();
        
        
        //Les feu de A

        feu = GameObject.FindGameObjectsWithTag("Feu");

        // FindGameObjectsWithTag only returns active objects, so each group is found and stored
        // first and only then deactivated; a later tag search would no longer find them, which is
        // why the arrays are kept as fields.
        foreach (GameObject r in feu){
            r.SetActive(false);
        }

        feu_dechaine = GameObject.FindGameObjectsWithTag("Feu dechaine");

        foreach (GameObject r in feu_dechaine){
            r.SetActive(false);
        }

        feu_calme = GameObject.FindGameObjectsWithTag("Feu calme");

        foreach (GameObject r in feu_calme){
            r.SetActive(false);
        }

        feuB = GameObject.FindGameObjectsWithTag("Feu B");

        foreach (GameObject r in feuB){
            r.SetActive(false);
        }

        feu_dechaine_B = GameObject.FindGameObjectsWithTag("Feu dechaine B");

        foreach (GameObject r in feu_dechaine_B){
            r.SetActive(false);
        }

        feu_calme_B = GameObject.FindGameObjectsWithTag("Feu calme B");

        foreach (GameObject r in feu_calme_B){
            r.SetActive(false);
        }

        //eau
        eauB = GameObject.FindGameObjectsWithTag("OceanB");

        foreach (GameObject r in eauB){
            r.SetActive(false);
        }

        eauA = GameObject.FindGameObjectsWithTag("OceanA");

        foreach (GameObject r in eauA){
            r.SetActive(false);
        }

        eauA_calme = GameObject.FindGameObjectsWithTag("OceanA calme");

        foreach (GameObject r in eauA_calme){
            r.SetActive(false);
        }

        eauA_dechaine = GameObject.FindGameObjectsWithTag("OceanA dechaine");

        foreach (GameObject r in eauA_dechaine){
            r.SetActive(false);
        }

        eauB_dechaine = GameObject.FindGameObjectsWithTag("OceanB dechaine");

        foreach (GameObject r in eauB_dechaine){
            r.SetActive(false);
        }

        eauB_calme = GameObject.FindGameObjectsWithTag("OceanB calme");

        foreach (GameObject r in eauB_calme){
            r.SetActive(false);
        }

        step = 0; // Initial Question Step


        // Texte des questions de A
        TextAGauche = roomA.GetComponentsInChildren<TextMeshPro>()[0];
        // Index 0 is taken as the left label and index 1 as the right one, so the order of the
        // TextMeshPro children in each room's hierarchy decides which side a label is.
        TextADroite = roomA.GetComponentsInChildren<TextMeshPro>()[1];

        // Texte des questions de B
        TextBGauche = roomB.GetComponentsInChildren<TextMeshPro>()[0];
        TextBDroite = roomB.GetComponentsInChildren<TextMeshPro>()[1];

        // Rotate script of player B

        playerBRotateScript = playerB.GetComponent<RotateCharacterScript>();
        // The NPC components below all sit on playerB and are driven step by step from
        // playerBChoice.
        raycastScript = playerA.GetComponent<RayCasting>();
        
        NPC_follow = playerB.GetComponent<NPC_follow>();
        animator = playerB.GetComponent<Animator>();
        navigator = playerB.GetComponent<NPC_nav>();
        
        // Only element 0 of each array is used later, so each tag needs at least one active object
        // when Awake runs or the step that reads it throws an index error.
        navigation_point = GameObject.FindGameObjectsWithTag("disorder");
        aller_retour = GameObject.FindGameObjectsWithTag("aller-retour");
        
        rotator = playerB.GetComponent<RotationOverHim>();

        // grand_A is not reset here, so it keeps its default of false until step 5.
        feu_allume_A = false;
        feu_allume_B = false;
        retourne = false;
        grand = false;
        happyA = false;
        happyB = false;
        cautionA = false;
        cautionB = false;
    }

    private void Start()
    {
        // Runs after every Awake, so the eye transition object is initialised before its eyes are
        // forced open for the first question.
        transitionClinOeilScript.ForceOpenEyes();
    }

    void Update(){
        
    }

    // step function for changing to next step when player clicked on left or right option
    IEnumerator nextStep(String name)
    {
        // Each click plays the cursor sound first; at step 8 this coroutine starts itself again,
        // so the sound plays twice there.
        FindObjectOfType<AudioManager>().Play("Curseur");
        playerBChoice(name);
        // A zero-second wait still yields, so the NPC reaction, the scenery change and the label
        // update each start on a later frame than the one before.
        yield return new WaitForSeconds(0.0f);
        // Player B move
        changeEnvironnement(name);
        yield return new WaitForSeconds(0.0f);
        // Change the Questions and their positions
        updateQuestion(name);
        // step is only incremented after all three switches have read it, so all three act on the
        // same case for one click.
        step++;

        // Turning clicks back on is the last step, so the next click cannot arrive before this
        // step is complete.
        raycastScript.clickable = true;
    }

    /// <summary>
    /// Drives playerB's reaction for the current step through four helpers: the look-at target of
    /// RotateCharacterScript, the Animator bools, the NPC_nav destination, speed and active flag,
    /// and the active flags of NPC_follow and RotationOverHim. Steps 1, 2, 3 and 9 change nothing
    /// here.
    /// </summary>
    void playerBChoice(String name){
        switch (step){
            case 0:
                // A click on the left turns on the rotation script and makes B look at its right
                // label; a click on the right only changes the target, so B turns only if the
                // script is already active.
                if (name == "Gauche"){
                    playerBRotateScript.active = true;
                    playerBRotateScript.changeTarget(TextBDroite.transform.gameObject);
                }
                else{
                    playerBRotateScript.changeTarget(TextBGauche.transform.gameObject);
                }
                break;
            case 4:
                // B turns to face player A and starts waving; step 5 clears the wave bool again.
                playerBRotateScript.changeTarget(playerA.gameObject);
                animator.SetBool("isWaving", true);
                break;
            case 5 :
                animator.SetBool("isWaving", false);
                // B looks happy only after a left click; the bool is cleared at the start of step
                // 6.
                if (name == "Gauche"){
                    animator.SetBool("isHappy", true);
                }
                playerBRotateScript.changeTarget(waypoints[1].gameObject);
                break;
            case 6:
                animator.SetBool("isHappy", false);
                // A right click sets isReacting and turns B back toward player A; a left click
                // leaves B's target unchanged.
                if (name == "Droite"){
                    animator.SetBool("isReacting", true);
                    playerBRotateScript.changeTarget(playerA.gameObject);
                }
                break;
            case 7:
                // B looks at the label on the clicked side, and isReacting is set in both cases.
                if (name == "Droite"){
                    playerBRotateScript.changeTarget(TextBDroite.transform.gameObject);
                }
                else{
                    playerBRotateScript.changeTarget(TextBGauche.transform.gameObject);
                }
                animator.SetBool("isReacting", true);
                break;
            case 8:
                // A right click hands B from rotation to navigation: the rotation script is
                // switched off so it does not fight the agent, together is set to true, and B
                // heads at speed 7 to the first "disorder" point. Within this script, together is
                // only set to true here, and steps 10 and 12 branch on it.
                if (name == "Droite"){
                    //Navigation vers le point au milieu de la salle
                    playerBRotateScript.active = false;
                    navigator.together = true;
                    navigator.changeSpeed(7f);
                    navigator.changeDestination(navigation_point[0]);
                    navigator.active = true;
                } 
                break;
            case 9:
                break;
            case 10:
                // Speed goes back to 5 and the agent, walking animation and rotation are all reset
                // before the click decides which one takes over.
                navigator.changeSpeed(5f);
                navigator.active = false;
                animator.SetBool("isWalking", false);
                playerBRotateScript.active = true;
                if (name == "Gauche"){
                    playerBRotateScript.changeTarget(playerA.gameObject);
                }
                // Because together is a bool, exactly one of the two inner branches runs. If B
                // went to the middle at step 8, it walks on to the first "aller-retour" point;
                // otherwise RotationOverHim takes over with the agent off.
                if (name == "Droite"){
                    if (navigator.together){
                        navigator.active = true;
                        playerBRotateScript.active = false;
                        
                        navigator.changeDestination(aller_retour[0].gameObject);
                    }
                    if (!navigator.together){
                        playerBRotateScript.active = false;
                        
                        rotator.active = true;
                        navigator.active = false;
                    }
                }
                break;
            case 11:
                // Every movement helper and animation bool is cleared first, so only the reaction
                // chosen by this click is active afterwards.
                animator.SetBool("isWalking", false);
                animator.SetBool("isReacting", false);
                navigator.active = false;
                rotator.active = false;
                playerBRotateScript.active = false;
                if (name == "Gauche"){
                    animator.SetBool("isHappy", true);
                }
                if (name == "Droite"){
                    // The rotation script was switched off just above and is turned back on here
                    // so that B can face room A's right label.
                    playerBRotateScript.active = true;
                    playerBRotateScript.changeTarget(TextADroite.transform.gameObject);
                }
                break;
            case 12:
                animator.SetBool("isHappy", false);
                // A left click sends B walking to waypoints[2] if together is set, or otherwise
                // makes B face room A's left label.
                if (name == "Gauche"){
                    if (navigator.together){
                        navigator.active = true;
                        navigator.changeDestination(waypoints[2].gameObject);
                    }
                    if (!navigator.together){
                        playerBRotateScript.active = true;
                        playerBRotateScript.changeTarget(TextAGauche.transform.gameObject);
                    }
                }
                if (name == "Droite"){
                    // A right click turns B toward player A in both cases; only when together is
                    // set does NPC_follow also start.
                    if (navigator.together){
                        NPC_follow.active = true;
                        playerBRotateScript.changeTarget(playerA.gameObject);
                        playerBRotateScript.active = true;
                    }
                    if (!navigator.together){
                        playerBRotateScript.active = true;
                        playerBRotateScript.changeTarget(playerA.gameObject);
                    }
                }
                break;
            case 13 :
                // Final step: all three movement helpers are switched off, so B stops wherever it
                // stands.
                navigator.active = false;
                NPC_follow.active = false;
                playerBRotateScript.active = false;
                break;
            default:
                // Reached for steps 1, 2, 3 and every step after 13.
                Debug.Log("defaulllllt");
                break;
        }

    }

    // update the Questions Left and Right Value and the Scenery(Horizontal)
    // just once after every player choice
    void updateQuestion(string name){
        Debug.Log("update question + step = " + step);
        switch (step){
            case 0:
                //GoodMorning/GoodEvening
                TextAGauche.text = "HAPPY";
                TextADroite.text = "SAD";
                TextBGauche.text = "HAPPY";
                TextBDroite.text = "SAD";
                break;
            case 1:
                //Jour/Nuit
                TextAGauche.text =  "BLUE";
                TextADroite.text = "PINK";
                TextBGauche.text =  "BLUE";
                TextBDroite.text = "PINK";
                break;
            case 2 :
                //Feu/Eau
                TextAGauche.text =  "WATER";
                TextADroite.text = "FIRE";
                TextBGauche.text =  "WATER";
                TextBDroite.text = "FIRE";
                break;
            case 3:
                //solitude/Ensemble
                TextAGauche.text =  "ALONE";
                TextADroite.text = "TOGETHER";
                TextBGauche.text =  "ALONE";
                TextBDroite.text = "TOGETHER";
                break;
            case 4:
                //Enfance/Adulte
                TextAGauche.text =  "CHILDHOOD";
                TextADroite.text = "ADULTHOOD";
                TextBGauche.text =  "CHILDHOOD";
                TextBDroite.text = "ADULTHOOD";
                break;
            case 5 :
                //Realite/fiction
                TextAGauche.text =  "DREAM";
                TextADroite.text = "REALITY";
                TextBGauche.text =  "DREAM";
                TextBDroite.text = "REALITY";
                break;
            case 6:
                //danger/secu
                TextAGauche.text =  "CAUTION";
                TextADroite.text = "DANGER";
                TextBGauche.text =  "CAUTION";
                TextBDroite.text = "DANGER";
                break;
            case 7:
                //solitude/ensemble
                //si tu voit les deux eau, alors la plus grande trouvera mon textAGauche et l'autre le textADroite
                TextAGauche.text =  "ALONE";
                TextADroite.text = "TOGETHER";
                TextBGauche.text =  "ALONE";
                TextBDroite.text = "TOGETHER";
                break;
            case 8 :
                //Car on n'a pas de step actuellement !!!!! Normalement l'attente s'active après que le joueur a cliqué sur la réponse à étape 7
                StartCoroutine(nextStep(name));
                break;
            case 9:
                //ordre/desordre
                TextAGauche.text =  "ORDER";
                TextADroite.text = "DISORDER";
                TextBGauche.text =  "ORDER";
                TextBDroite.text = "DISORDER";
                break;
            case 10 :
                //libre/controlé
                TextAGauche.text =  "LIBERTY";
                TextADroite.text = "CONTROL";
                TextBGauche.text =  "LIBERTY";
                TextBDroite.text = "CONTROL";
                break;
            case 11:
                //solitude/ensemble
                //si le joueur à cliqué à gauche alors A ne voit plus B et si le joueur cliqué à droite A voit B
                TextAGauche.text =  "ALONE";
                TextADroite.text = "TOGETHER";
                TextBGauche.text =  "ALONE";
                TextBDroite.text = "TOGETHER";
                break;
            case 12:
                //vie/mort
                //si le joueur à cliqué à gauche alors B ne trouve plus textAGauche et si le joueur cliqué à droite B trouve textADroite
                TextAGauche.text =  "LIFE";
                TextADroite.text = "DEATH";
                TextBGauche.text =  "LIFE";
                TextBDroite.text = "DEATH";
                break;
            case 13 :
                //Plus de texte
                TextAGauche.text =  "";
                TextADroite.text = "";
                TextBGauche.text =  "";
                TextBDroite.text = "";
                break;
            default:
                Debug.Log("defaullllt");
                break;
        }

    }

    // change the environment after player A's choice
    void changeEnvironnement(string name) {
        Debug.Log("change environnement");
        switch (step) {
            case 0:
                // Range with integer bounds excludes the maximum, so choix_B is 0 or 1 with equal
                // chance.
                choix_B = UnityEngine.Random.Range(0, 2);
                //good morning/good evening
                murs = GameObject.FindGameObjectsWithTag("MursB");

                foreach (GameObject r in murs) {
                    if (name == "Gauche") {
                        r.GetComponent<Renderer>().material = good_morning;
                    } else {
                        r.GetComponent<Renderer>().material = good_evening;
                    }
                }
                
                murs = GameObject.FindGameObjectsWithTag("MurBmilieu");

                foreach (GameObject r in murs) {
                    if (name == "Gauche") {
                        r.GetComponent<Renderer>().material = good_morning;
                    } else {
                        r.GetComponent<Renderer>().material = good_evening;
                    }
                }

                // Room A's walls and middle wall follow the coin flip, not the click: 0 gives
                // good_morning and 1 gives good_evening.
                murs = GameObject.FindGameObjectsWithTag("MursA");

                foreach (GameObject r in murs)
                {
                    if (choix_B == 0) {
                        r.GetComponent<Renderer>().material = good_morning;
                    } else {
                        r.GetComponent<Renderer>().material = good_evening;
                    }
                }
                
                murs = GameObject.FindGameObjectsWithTag("MurAmilieu");

                foreach (GameObject r in murs)
                {
                    if (choix_B == 0) {
                        r.GetComponent<Renderer>().material = good_morning;
                    } else {
                        r.GetComponent<Renderer>().material = good_evening;
                    }
                }

                break;

            case 1:
                // Only sound changes here: choix_B 0 plays "happy" and sets happyA, and 1 plays
                // "sad". The click only records happyB.
                choix_B = UnityEngine.Random.Range(0, 2);
                if (choix_B == 0) {
                     happyA = true;
                     FindObjectOfType<AudioManager>().Play("happy");
                } else {
                    FindObjectOfType<AudioManager>().Play("sad");
                }

                if (name == "Gauche") {
                    happyB = true;
                }
                
                break;
            case 2:
                // Same wall pattern as step 0 with the blue and pink materials: B's walls follow
                // the click and A's walls follow choix_B.
                choix_B = UnityEngine.Random.Range(0, 2);
                //blue/pink
                 murs = GameObject.FindGameObjectsWithTag("MursB");
                 
                 foreach (GameObject r in murs) {
                     if (name == "Gauche") {
                         r.GetComponent<Renderer>().material = blue;
                     } else {
                         r.GetComponent<Renderer>().material = pink;
                     }
                 }
                 
                 
                 murs = GameObject.FindGameObjectsWithTag("MurBmilieu");
                
                 foreach (GameObject r in murs) {
                     if (name == "Gauche") {
                         r.GetComponent<Renderer>().material = blue;
                     } else {
                         r.GetComponent<Renderer>().material = pink;
                     }
                 }
                
                 murs = GameObject.FindGameObjectsWithTag("MursA");
                
                 foreach (GameObject r in murs)
                 {
                     if (choix_B == 0) {
                         r.GetComponent<Renderer>().material = blue;
                     } else {
                         r.GetComponent<Renderer>().material = pink;
                     }
                 }
                 
                 murs = GameObject.FindGameObjectsWithTag("MurAmilieu");
                
                 foreach (GameObject r in murs)
                 {
                     if (choix_B == 0) {
                         r.GetComponent<Renderer>().material = blue;
                     } else {
                         r.GetComponent<Renderer>().material = pink;
                     }
                 }
                 break;
            
            case 3:
                choix_B = UnityEngine.Random.Range(0, 2);
                //Feu = A/Eau = B
                if (name == "Droite") {
                    feu_allume_A = true;
                    foreach (GameObject r in feu) {
                        r.SetActive(true);
                    }
                    
                    foreach (GameObject r in feu_calme) {
                        r.SetActive(true);
                    }
                } else {
                    foreach (GameObject r in eauB) {
                        r.SetActive(true);
                    }
                }
                
                // choix_B 1 lights room B's fire and its caution sound and sets feu_allume_B; 0
                // shows the eauA water with the water ambience.
                if (choix_B == 1) {
                    feu_allume_B = true;
                    foreach (GameObject r in feuB) {
                        r.SetActive(true);
                    }
                    
                    foreach (GameObject r in feu_calme_B) {
                        r.SetActive(true);
                    }
                    
                    FindObjectOfType<AudioManager>().Play("fire caution");
                } else {
                    foreach (GameObject r in eauA) {
                        r.SetActive(true);
                    }
                    
                    FindObjectOfType<AudioManager>().Play("eau ambiance");
                }

                break;
            case 4:
                //Tablette/ecran
                murs = GameObject.FindGameObjectsWithTag("MurAmilieu");

                // Regardless of the click, both middle walls get the glass material; step 12 later
                // destroys them.
                foreach (GameObject r in murs) {
                    r.GetComponent<Renderer>().material = glass;
                }

                murs = GameObject.FindGameObjectsWithTag("MurBmilieu");
                
                foreach (GameObject r in murs) {
                    r.GetComponent<Renderer>().material = glass;
                }
                
                FindObjectOfType<AudioManager>().Play("mur");

                break;
            case 5:
                choix_B = UnityEngine.Random.Range(0, 2);
                //Gaint/MiniGeant
                if (name == "Gauche") {
                    // Scales are relative to the current localScale: a left click halves playerB
                    // on all axes, and a right click doubles it and sets grand, which steps 10 and
                    // 11 use for their offsets.
                    var x = playerB.transform.localScale.x;
                    var y = playerB.transform.localScale.y;
                    var z = playerB.transform.localScale.z;
                    x /= 2f;
                    y /= 2f;
                    z /= 2f;

                    scale = new Vector3(x, y, z);

                    playerB.transform.localScale = scale;
                    
                } else {
                    grand = true;
                    var x = playerB.transform.localScale.x;
                    var y = playerB.transform.localScale.y;
                    var z = playerB.transform.localScale.z;
                    x *= 2f;
                    y *= 2f;
                    z *= 2f;
                    
                    scale = new Vector3(x, y, z);

                    playerB.transform.localScale = scale;
                    
                }

                // choix_B 0 halves player A's x and z but sets y to 1 outright, and widens the
                // field of view, for example (1,1,1) becomes (0.5,1,0.5) and 60 becomes 90
                // degrees. choix_B 1 gives (2,2.5,2) and narrows 60 to about 46.2.
                if (choix_B == 0) {
                     var x = playerA.transform.localScale.x;
                     var y = 1f;
                     var z = playerA.transform.localScale.z;
                     x /= 2f;
                     z /= 2f;
                     
                     position = new Vector3(x, y, z);
                     playerA.transform.localScale = position;
                     
                     Camera.main.fieldOfView *= 1.5f;
                     
                } else {
                    grand_A = true;
                    var x = playerA.transform.localScale.x;
                    var y = playerA.transform.localScale.y;
                    var z = playerA.transform.localScale.z;
                    x *= 2f;
                    y *= 2.5f;
                    z *= 2f;

                    
                    position = new Vector3(x, y, z);

                    playerA.transform.localScale = position;
                    
                    Camera.main.fieldOfView /= 1.3f;
                }
                
                break;
            case 6:
                choix_B = UnityEngine.Random.Range(0, 2);
                // The saturation effect on the main camera is switched on in both cases; choix_B 1
                // selects the low setting.
                SaturationScript saturationScript = Camera.main.gameObject.GetComponent<SaturationScript>();
                saturationScript.enabled = true;
                if (choix_B == 1) {
                    saturationScript.saturationLow = true;
                }
                else
                {
                    saturationScript.saturationLow = false;
                }
                break;
            case 7:
                choix_B = UnityEngine.Random.Range(0, 2);
                // Room A side follows the click, branching on which element step 3 showed. A left
                // click is the calm path and sets cautionA. It puts out the fire, or replaces eauB
                // with its calm version. A right click adds the raging fire, or replaces eauB with
                // the raging water.
                if (feu_allume_A) {
                    if (name == "Gauche") {
                        cautionA = true;
                        foreach (GameObject r in feu) {
                            r.SetActive(false);
                        }
                    } else {
                        foreach (GameObject r in feu_dechaine) {
                            r.SetActive(true);
                        }
                    }
                } else {
                    // Here the eauB group stands for room A's element, because step 3 showed eauB
                    // when fire was not chosen.
                    if (name == "Gauche") {
                        cautionA = true;
                        foreach (GameObject r in eauB) {
                            r.SetActive(false);
                        }
                        
                        foreach (GameObject r in eauB_calme) {
                            r.SetActive(true);
                        }
                    } else {
                        foreach (GameObject r in eauB) {
                            r.SetActive(false);
                        }
                        
                        foreach (GameObject r in eauB_dechaine) {
                            r.SetActive(true);
                        }
                    }
                }

                // Room B side follows choix_B the same way: 0 is calm and sets cautionB, 1 is
                // raging. Either way the ambience started at step 3 is paused, and only the raging
                // branch starts a new sound.
                if (feu_allume_B) {
                    if (choix_B == 0) {
                        cautionB = true;
                        foreach (GameObject r in feuB) {
                            r.SetActive(false);
                        }
                        FindObjectOfType<AudioManager>().Pause("fire caution");
                    } else {
                        foreach (GameObject r in feu_dechaine_B) {
                            r.SetActive(true);
                        }
                        
                        FindObjectOfType<AudioManager>().Pause("fire caution");
                        FindObjectOfType<AudioManager>().Play("fire danger");
                    }
                } else {
                    if (choix_B == 0) {
                        cautionB = true;
                        foreach (GameObject r in eauA) {
                            r.SetActive(false);
                        }
                        
                        foreach (GameObject r in eauA_calme) {
                            r.SetActive(true);
                        }
                        
                        FindObjectOfType<AudioManager>().Pause("eau ambiance");
                    } else {
                        foreach (GameObject r in eauA) {
                            r.SetActive(false);
                        }
                        
                        foreach (GameObject r in eauA_dechaine) {
                            r.SetActive(true);
                        }
                        
                        FindObjectOfType<AudioManager>().Pause("eau ambiance");
                        FindObjectOfType<AudioManager>().Play("eau montee");
                    }
                }
                break;
            case 8:
                // allowMovement on player A is called after a left click or when choix_B is 1;
                // only the coin-flip branch also plays the wall sound.
                choix_B = UnityEngine.Random.Range(0, 2);
                if (choix_B == 1){
                    playerA.GetComponent<FirstPersonController>().allowMovement();
                    FindObjectOfType<AudioManager>().Play("mur");
                }
                if (name == "Gauche"){
                    playerA.GetComponent<FirstPersonController>().allowMovement();
                }


                break;
            case 10:
                //Controlé/Libre
                //B retournée et décale la caméra ou pas
                choix_B = UnityEngine.Random.Range(0, 2);
                //If the player clicked on Liberty
                if (name == "Droite"){
                    // Negating localScale y and z turns B upside down about its x axis while
                    // keeping the determinant positive, so it is not mirrored.
                    retourne = true;
                    //B flip
                    var x = playerB.transform.localScale.x;
                    var y = playerB.transform.localScale.y;
                    var z = playerB.transform.localScale.z;
                    scale = new Vector3(x, -y, -z);

                    playerB.transform.localScale = scale;
                    var x_2 = playerB.transform.position.x;
                    var y_2 = playerB.transform.position.y;
                    var z_2 = playerB.transform.position.z;
                    
                    // The upward shift depends on B's size from step 5: 7.2 when doubled,
                    // otherwise 1.8. For example, B at y 0 that is not doubled ends at y 1.8.
                    if (grand) {
                        y_2 = y_2+7.2f;
                    } else {
                        y_2 = y_2+1.8f;
                    }
                    
                    position = new Vector3(x_2, y_2, z_2);

                    playerB.transform.position = position;
                    // Warp moves the NavMeshAgent's own position to the new point; setting only
                    // the transform could leave the agent holding the old one.
                    playerB.GetComponent<NavMeshAgent>().Warp(position);
                }
                
                // choix_B 1 flips every object tagged "Text" the same way as B and sets the
                // camera's horizontal flip, independently of the click.
                if (choix_B == 1) {
                    
                    foreach (GameObject r in GameObject.FindGameObjectsWithTag("Text")) {
                        var x = r.transform.localScale.x;
                        var y = r.transform.localScale.y;
                        var z = r.transform.localScale.z;
                        scale = new Vector3(x, -y, -z);

                        r.transform.localScale = scale;
                    }
                    _invertCamera.flipHorizontal = true;
                }
                
                break;
            case 11:
                //Solitude/ensemble
                //corridor
                choix_B = UnityEngine.Random.Range(0, 2);
                
                // Both branches resize the rooms relative to their current scale. A right click
                // halves room B's height and depth, while room A halves its height and stretches
                // its depth by 1.5. A left click halves both rooms' height and narrows both by 1.5
                // in x, while room B's depth grows by 1.5 and room A's halves.
                if (name == "Droite") {
                    salle = GameObject.FindGameObjectsWithTag("SalleB");
                    
                    foreach (GameObject r in salle) {
                        var x = r.transform.localScale.x;
                        var y = r.transform.localScale.y;
                        var z = r.transform.localScale.z;
                        y /= 2f;
                        z /= 2f;
                        scale = new Vector3(x, y, z);

                        r.transform.localScale = scale;
                    }
                    
                    // When B was doubled at step 5, its scale is set to an absolute 2 rather than
                    // scaled again, and keeps the negative y and z if it was flipped at step 10.
                    // In this branch a flipped B is also warped to the fixed height 3.6.
                    if (grand) {
                        if (retourne) {
                            var x_2 = playerB.transform.position.x;
                            var y_2 = 3.6f;
                            var z_2 = playerB.transform.position.z;

                            position = new Vector3(x_2, y_2, z_2);

                            playerB.GetComponent<NavMeshAgent>().Warp(position);
                        }
                        
                        var x = 2;
                        var y = 2;
                        var z = 2;

                        if (retourne) {
                            scale = new Vector3(x, -y, -z);
                        }
                        else {
                            scale = new Vector3(x, y, z);
                        }
                        
                        
                        

                        playerB.transform.localScale = scale;
                    }

                    salle = GameObject.FindGameObjectsWithTag("SalleA");
                    
                    foreach (GameObject r in salle) {
                        var x = r.transform.localScale.x;
                        var y = r.transform.localScale.y;
                        var z = r.transform.localScale.z;
                        y /= 2f;
                        z *= 1.5f;
                        scale = new Vector3(x, y, z);

                        r.transform.localScale = scale;
                    }
                } else {
                    salle = GameObject.FindGameObjectsWithTag("SalleB");
                    
                    foreach (GameObject r in salle) {
                        var x = r.transform.localScale.x;
                        var y = r.transform.localScale.y;
                        var z = r.transform.localScale.z;
                        y /= 2f;
                        z *= 1.5f;
                        x /= 1.5f;
                        scale = new Vector3(x, y, z);

                        r.transform.localScale = scale;
                    }
                    
                    // Same absolute scale reset as the other branch, but a flipped B is moved up
                    // 3.6 from where it stands instead of to a fixed height.
                    if (grand) {
                        if (retourne) {
                            var x_2 = playerB.transform.position.x;
                            var y_2 = playerB.transform.position.y;
                            var z_2 = playerB.transform.position.z;

                            y_2 += 3.6f;

                            position = new Vector3(x_2, y_2, z_2);

                            playerB.GetComponent<NavMeshAgent>().Warp(position);
                        }
                        
                        var x = 2;
                        var y = 2;
                        var z = 2;

                        if (retourne) {
                            scale = new Vector3(x, -y, -z);
                        }
                        else {
                            scale = new Vector3(x, y, z);
                        }
                        
                        

                        playerB.transform.localScale = scale;
                    }

                    salle = GameObject.FindGameObjectsWithTag("SalleA");
                    
                    foreach (GameObject r in salle) {
                        var x = r.transform.localScale.x;
                        var y = r.transform.localScale.y;
                        var z = r.transform.localScale.z;
                        y /= 2f;
                        z /= 2f;
                        x /= 1.5f;
                        scale = new Vector3(x, y, z);

                        r.transform.localScale = scale;
                    }
                }

                // The CharacterController is disabled for the teleport to the middle of room A,
                // because while enabled it can override a direct change of the transform position.
                playerA.GetComponent<CharacterController>().enabled = false;
                    
                playerA.transform.position = milieuSalleA.transform.position;
                    
                playerA.GetComponent<CharacterController>().enabled = true;


                break;
            case 12:
                //mort/vie
                //fini
                murs = GameObject.FindGameObjectsWithTag("MurAmilieu");

                // Destroy removes the middle walls of both rooms, so every later search for these
                // tags finds nothing.
                foreach (GameObject r in murs) {
                    Destroy(r);
                }

                murs = GameObject.FindGameObjectsWithTag("MurBmilieu");
                
                foreach (GameObject r in murs) {
                    Destroy(r);
                }
                
                FindObjectOfType<AudioManager>().Play("mur");
                
                // The mixed track only plays when exactly one of happyA and happyB is set, and it
                // replaces whichever of "happy" or "sad" step 1 started. For example, happyA true
                // and happyB false pauses "happy". When both flags match, the music is left as it
                // is.
                if (happyA) {
                    if (!happyB) {
                        FindObjectOfType<AudioManager>().Pause("happy");
                        FindObjectOfType<AudioManager>().Play("happy+sad");
                    }
                } else if (happyB) {
                    FindObjectOfType<AudioManager>().Pause("sad");
                    FindObjectOfType<AudioManager>().Play("happy+sad");
                }
                
                // Picks the ambience from room A's element and the calm or raging choice made at
                // step 7.
                if (cautionA) {
                    if (feu_allume_A) {
                        FindObjectOfType<AudioManager>().Play("fire caution");
                    }
                    else {
                        FindObjectOfType<AudioManager>().Play("eau ambiance");
                    }
                } else {
                    if (feu_allume_A) {
                        FindObjectOfType<AudioManager>().Play("fire danger");
                    }
                    else {
                        FindObjectOfType<AudioManager>().Play("eau montee");
                    }
                }
                
                break;
            case 13:
                choix_B = UnityEngine.Random.Range(0, 2);
                if (name == "Droite") {
                    // A right click takes B out of the navigation and collision setup and makes
                    // its Rigidbody non-kinematic, leaving it to the physics engine.
                    playerB.GetComponent<Rigidbody>().isKinematic = false;
                    playerB.GetComponent<BoxCollider>().enabled = false;
                    playerB.GetComponent<CapsuleCollider>().enabled = false;
                    playerB.GetComponent<NavMeshAgent>().enabled = false;
                }
                
                // choix_B 1 hands player A from its CharacterController to its Rigidbody and
                // starts the end timer with finDeath set. Otherwise murC is removed and only the
                // timer starts.
                if (choix_B == 1) {
                    playerA.GetComponent<CharacterController>().enabled = false;
                    playerA.GetComponent<Rigidbody>().isKinematic = false;
                    
                    _endGame.startTimer = true;
                    _endGame.finDeath = true;
                    
                } else {
                    //Mur de A disparait
                    
                    Destroy(murC);
                    
                    _endGame.startTimer = true;
                    
                }
                FindObjectOfType<AudioManager>().Play("mur");

                break;
            default:
                break;
        }
    }

    // method call by RayCasting Script
    public void clickQuestion(String name)
    {
        // Relays a click from RayCasting; name is expected to be "Gauche" or "Droite", and every
        // click starts a new coroutine.
        StartCoroutine(nextStep(name));
    }
}
