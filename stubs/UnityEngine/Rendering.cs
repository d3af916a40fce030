// Stand-in for what Unity draws and reads from the player: Camera, GL, Renderer, Material,
// Texture2D, Sprite, Animator, Cursor and Input. Nothing is drawn; the art is named placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal const int pixelWidth = 1920, pixelHeight = 1080;
        const float aspect = (float)pixelWidth / pixelHeight, nearClipPlane = 0.3f, farClipPlane = 1000f;
        public float fieldOfView = 60f;
        Matrix4x4? customProjection;

        // The enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (camera != null && camera.enabled) return camera;
                }
                return null;
            }
        }

        // Made from the field of view until a script sets its own.
        public Matrix4x4 projectionMatrix
        {
            get => customProjection ?? Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            set => customProjection = value;
        }

        public void ResetProjectionMatrix() => customProjection = null;

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = MathF.Tan(fieldOfView * MathF.PI / 360f);
            Vector3 direction = new Vector3((position.x / pixelWidth * 2 - 1) * tan * aspect, (position.y / pixelHeight * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public static class GL
    {
        public static bool invertCulling;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    public enum CursorMode { Auto, ForceSoftware }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;

        // There is no pointer to draw the texture on.
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
        }
    }

    public static class Input
    {
        internal static int pressed = -1;

        // The screen centre while the cursor is locked; there is no free pointer here.
        public static Vector3 mousePosition => Cursor.lockState == CursorLockMode.Locked ? new Vector3(Camera.pixelWidth / 2f, Camera.pixelHeight / 2f, 0) : new Vector3();

        public static bool GetMouseButtonDown(int button) => button == pressed;

        // The host presses a button for the next frame.
        public static void PressMouseButton(int button) => pressed = button;
    }
}
