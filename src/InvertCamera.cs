using UnityEngine;

// Mirrors this camera's image left-right while flipHorizontal is on.
public class InvertCamera : MonoBehaviour
{
    public bool flipHorizontal;
    private Camera cam;

    void Awake()
    {
        cam = GetComponent<Camera>();
    }

    void OnPreCull()
    {
        cam.ResetProjectionMatrix();
        if (flipHorizontal)
        {
            cam.projectionMatrix = cam.projectionMatrix * Matrix4x4.Scale(new Vector3(-1, 1, 1));
        }
    }

    // The mirror turns the faces inside out, so culling is inverted while it renders
    void OnPreRender()
    {
        GL.invertCulling = flipHorizontal;
    }

    void OnPostRender()
    {
        GL.invertCulling = false;
    }
}
