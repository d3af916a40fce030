using UnityEngine;

public class RotationOverHim : MonoBehaviour
{
    public float RotateSpeed = 1000f;

    public bool active;
    // Update is called once per frame
    void Update()
    {
        if(active)
        {
            // At the default speed of 1000 this is 45000 degrees per second.
            transform.Rotate(Vector3.up, 45 * Time.deltaTime * RotateSpeed); // Effectue une certaine rotation de 45° par secont * deltaTime et par la variable nombre défini de rotation
        }
        
    }
}
