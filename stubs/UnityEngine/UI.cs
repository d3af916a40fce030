// Stand-in for UnityEngine.UI's Image: the sprite it shows and its RectTransform.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;

        public RectTransform rectTransform => (RectTransform)transform;
    }
}
