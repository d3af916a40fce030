// Stand-in for TextMeshPro's 3D text: the text it shows.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.Behaviour
    {
        public string text;
    }
}
