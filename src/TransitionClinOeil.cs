/*
 * Animates two eyelid UI images by tweening their scale with LeanTween, to a y of 550 when closing
 * and 0 when opening. Closing takes three seconds and opening takes one. ClinOeil runs a close
 * followed by an open. CloseEyesNextScene loads the scene named by nextScene once the closing
 * tween ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DentedPixel;

public class TransitionClinOeil : MonoBehaviour
{
    private Texture2D black;
    public Image paupiere1;
    public Image paupiere2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenEyes()
    {
        LeanTween.scale(paupiere1.rectTransform, new Vector3(800, 0, 0), 1f);
        LeanTween.scale(paupiere2.rectTransform, new Vector3(800, 0, 0), 1f);
    }

    public void CloseEyes()
    {
        LeanTween.scale(paupiere1.rectTransform, new Vector3(800, 550, 0), 3f);
        LeanTween.scale(paupiere2.rectTransform, new Vector3(800, 550, 0), 3f);
    }

    public void ClinOeil()
    {
        LeanTween.scale(paupiere1.rectTransform, new Vector3(800, 550, 0), 3f);
        // Only the second lid's tween has the callback. Both tweens last 3 s, so they end
        // together.
        LeanTween.scale(paupiere2.rectTransform, new Vector3(800, 550, 0), 3f).setOnComplete(OpenEyes);
    }

    public void ForceOpenEyes()
    {
        LeanTween.scale(paupiere1.rectTransform, new Vector3(800, 550, 0), 0f);
        // This zero-length tween snaps both lids to the closed scale, then OpenEyes reopens them
        // over one second.
        LeanTween.scale(paupiere2.rectTransform, new Vector3(800, 550, 0), 0f).setOnComplete(OpenEyes);
    }

    public string nextScene;

    public void CloseEyesNextScene()
    {
        LeanTween.scale(paupiere1.rectTransform, new Vector3(800, 550, 0), 3f);
        LeanTween.scale(paupiere2.rectTransform, new Vector3(800, 550, 0), 3f).setOnComplete(GoNextScene);
    }

    void GoNextScene()
    {
        // nextScene must name a scene included in the build settings, or loading fails.
        SceneManager.LoadScene(nextScene);
    }

}
