using UnityEngine;

// Ends the game some seconds after the last answer.
public class EndGameScript : MonoBehaviour
{
    public bool startTimer;
    public bool finDeath;   // A est tombé : fin de la mort
    public float timeBeforeEnd = 5f;
    public string deathScene;

    private float timer;
    private bool ended;

    void Update()
    {
        if (!startTimer || ended)
            return;

        timer += Time.deltaTime;
        if (timer >= timeBeforeEnd)
        {
            ended = true;
            TransitionClinOeil transition = FindObjectOfType<TransitionClinOeil>();
            if (finDeath)
            {
                transition.nextScene = deathScene;
            }
            transition.CloseEyesNextScene();
        }
    }
}
