using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RotateCharacterScript : MonoBehaviour
{

    public GameObject head;
    private Quaternion baseHeadOrientation;
    private Quaternion baseOrientation;
    public int rotationSpeed = 1;
    public GameObject target;
    public Vector3 targetPosition;
    public float movingSpeed = 5.0f;
    public bool moving = false; //Met a true si on doit déplacé l'objet
    public bool active = true;
    private float timeCount = 0.0f;

    Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        baseHeadOrientation = head.transform.rotation;
        baseOrientation = gameObject.transform.rotation;
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // With active false the character neither turns nor moves; while active, target must not
        // be null.
        if(active){
       rotatePlayerToTarget(target);
       rotateHeadToTarget(target);
       
       if(moving)
            moveToPosition(targetPosition);
        }
        
    }

    
    /// <summary>
    /// Takes a single Slerp step, so callers must repeat it each frame to finish the turn.
    /// </summary>
    public void rotateToTarget(GameObject target){
        rotatePlayerToTarget(target);
        rotateHeadToTarget(target);
    }

    public void changeTarget(GameObject target){
        this.target = target;
    }

    private void rotatePlayerToTarget(GameObject target){
        // Clearing x and z leaves only the turn about the vertical axis before blending.
        Quaternion rotation = Quaternion.LookRotation(target.transform.position - gameObject.transform.position);
        rotation.x = 0;
        rotation.z = 0;
        // Each frame moves a fraction deltaTime × rotationSpeed of the remaining angle, so the
        // turn eases out; at 60 fps and speed 1 that is about 1/60.
        gameObject.transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationSpeed);
        
    }

    private void rotateHeadToTarget(GameObject target){
        
        Quaternion rotation = Quaternion.LookRotation(target.transform.position - head.transform.position);
        rotation.z = 0;
        head.transform.rotation = Quaternion.Slerp(head.transform.rotation, rotation, Time.deltaTime * rotationSpeed);
    }

    //Metre la WayPoint d'arriver qui sera nommé targetPosition sinon ne se déplacera pas
    private void moveToPosition(Vector3 targetPosition){
        animator.SetBool("isWalking", true);

        // Once timeCount reaches 1 the character lands on targetPosition; at 60 fps and speed 5
        // that is after about 12 frames. It walks until then.
        transform.position = Vector3.Lerp(transform.position, targetPosition, timeCount);
        if(timeCount >= 1f){
            animator.SetBool("isWalking", false);
        }
        timeCount = timeCount + Time.deltaTime * movingSpeed;
    }

    public void changeWaypoint(Vector3 waypoint){
        targetPosition = waypoint;
        timeCount = 0.0f;       // Each waypoint starts its own glide
    }
}
