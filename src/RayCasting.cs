/*
 * Each frame casts a ray from the main camera through the mouse position, reaching up to
 * distanceHoldable units. A left click on an object tagged Text calls that object's
 * QuestionsScript.onClick, which passes the object's name to the question controller. The click
 * also clears clickable, and no further clicks are taken until clickable is set back to true.
 * While clickable is true, the cursor shows the selection sprite over Text objects and the base
 * sprite over anything else.
 */
using UnityEngine;
using UnityEngine.UI;

public class RayCasting : MonoBehaviour
{
    public float distanceHoldable = 500f;
    public bool clickable;      // Éviter clique question

   public Image cursorUI;
    public Sprite cursorBase, cursorSelection;

    public void Start(){
        Cursor.visible = true;
        clickable = true;
    }

    private void Update(){
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        

        Debug.DrawLine(ray.origin, ray.direction * distanceHoldable, Color.blue);

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, distanceHoldable) && Input.GetMouseButtonDown(0) && clickable){
            if(hit.transform.tag == "Text")
            {
                Debug.Log("TEXT !");
                clickable = false;      // Pour éviter que l'enfant puisse cliquer plus de une fois
                hit.transform.gameObject.GetComponent<QuestionsScript>().onClick();
            }
                    
        }
             //Si physics raycast -> afficher curseur = selection
            if(Physics.Raycast(ray, out hit, distanceHoldable) && clickable ){
                // If the ray hits nothing, or clickable is false, the cursor keeps its last
                // sprite.
                if(hit.transform.tag == "Text"){
                    cursorUI.sprite = cursorSelection;
                }else{
                    cursorUI.sprite = cursorBase;
                }

            }
    }

}
