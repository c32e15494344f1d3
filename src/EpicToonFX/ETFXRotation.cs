/*
 * Spins the object every frame by rotateVector degrees per second, around its own axes or the
 * world axes as rotateSpace selects.
 */
using UnityEngine;

namespace EpicToonFX
{
    public class ETFXRotation : MonoBehaviour
    {
        public enum spaceEnum
        {
            Local,
            World
        }

        public spaceEnum rotateSpace;

        [Header("Rotate axises by degrees per second")]
        public Vector3 rotateVector = Vector3.zero;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (rotateSpace == spaceEnum.Local)
            {
                transform.Rotate(rotateVector * Time.deltaTime);
            }
            if (rotateSpace == spaceEnum.World)
            {
                // World axes keep the spin direction fixed whatever the object's current
                // orientation is.
                transform.Rotate(rotateVector * Time.deltaTime, Space.World);
            }
        }
    }
}
