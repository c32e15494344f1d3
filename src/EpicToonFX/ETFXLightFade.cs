/*
 * Fades a Light on the same object linearly to zero over life seconds, then removes the Light
 * component when killAfterLife is set.
 */
using UnityEngine;

namespace EpicToonFX
{
    public class ETFXLightFade : MonoBehaviour
    {
        private Light li;
        private float initIntensity;
        [Header("Seconds to dim the light")]
        public float life = 0.2f;
        public bool killAfterLife = true; 

        // Use this for initialization
        void Start()
        {
            if (gameObject.GetComponent<Light>())
            {
                li = gameObject.GetComponent<Light>();
                initIntensity = li.intensity;
            }
            else
            {
                print("No light object found on " + gameObject.name);
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (gameObject.GetComponent<Light>())
            {
                // Each frame removes initIntensity * deltaTime / life. With intensity 2 and life
                // 0.2, it loses 10 per second and reaches 0 after 0.2 s.
                li.intensity -= initIntensity * (Time.deltaTime / life);
                if (killAfterLife && li.intensity <= 0)
                {
                    // Only the Light component is destroyed, and after that the check above skips
                    // all further work.
                    Destroy(gameObject.GetComponent<Light>());
                }
            }
        }
    }
}
