using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class SaturationScript : MonoBehaviour
{
    public bool saturationLow;
    ColorGrading colorGradingLayer;
    // Start is called before the first frame update
    void Start()
    {
       // Needs a PostProcessVolume on this object whose profile has a Color Grading layer;
       // otherwise colorGradingLayer stays null.
       gameObject.GetComponent<PostProcessVolume>().profile.TryGetSettings(out colorGradingLayer);//Récupere le post process sur la main camera
    }

    // Update is called once per frame
    void Update()
    {
        // Applied every frame, so toggling saturationLow takes effect on the next Update.
        if(saturationLow)
        {
            colorGradingLayer.enabled.value = true;
            colorGradingLayer.saturation.value = -50;
        }
        else
        {
            colorGradingLayer.enabled.value = true;
            colorGradingLayer.saturation.value = 100;
        }
    }
}
