// Stand-in for the Standard Assets first-person controller with the project's own allowMovement
// added to it: it only records that player A may walk now.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
        public bool movementAllowed { get; private set; }

        public void allowMovement() => movementAllowed = true;
    }
}
