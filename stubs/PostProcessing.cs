// Stand-in for Unity's Post Processing package: a volume's profile and its Color Grading settings.
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    public class ParameterOverride<T>
    {
        /// <summary>
        /// Unlike the package's ParameterOverride, this one has no overrideState; only value is
        /// kept.
        /// </summary>
        public T value;
    }

    public class BoolParameter : ParameterOverride<bool>
    {
    }

    public class FloatParameter : ParameterOverride<float>
    {
    }

    public class PostProcessEffectSettings
    {
        public BoolParameter enabled = new BoolParameter();
    }

    public class ColorGrading : PostProcessEffectSettings
    {
        public FloatParameter saturation = new FloatParameter();
    }

    public class PostProcessProfile
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            outSetting = (T)settings.Find(s => s is T);
            return outSetting != null;
        }
    }

    public class PostProcessVolume : MonoBehaviour
    {
        public PostProcessProfile profile;
    }
}
