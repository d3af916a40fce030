using UnityEngine;
using TMPro;

public class QuestionsScript : MonoBehaviour
{

    private QuestionControllerScript controllerScript;
    //Récupere les questions
    public GameObject questionController;

    void Start()
    {
        //Cherche dans le GameObject recupérer avant le QuestionController
        controllerScript = questionController.GetComponent<QuestionControllerScript>();
    }

    // Update is called once per frame
    void Update()
    {}

    //Doit etre appelé lorsque l'on appuie sur une question
    public void onClick()
    {
        // The controller receives this object's name, so each answer object's name is what
        // identifies the chosen answer.
        controllerScript.clickQuestion(gameObject.name);
    }
}
