// Stand-in for the DigitalRuby ThunderAndLightning asset: the bolt is a renderer effect, so here it is
// only its object, placed between the two ends and shown for the given time.
using System.Collections;
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public class LightningBoltPrefabScript : MonoBehaviour
    {
        /// <summary>
        /// Shows the bolt halfway between from and to for seconds (timed on runner), then hides it,
        /// which hands it back to the pool. fromOffset only moved the drawn start point.
        /// </summary>
        public void Trigger(MonoBehaviour runner, GameObject from, GameObject to, float seconds, bool fromOffset = false)
        {
            transform.position = (from.transform.position + to.transform.position) / 2f;
            runner.StartCoroutine(Hide(seconds));
        }

        IEnumerator Hide(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            gameObject.SetActive(false);
        }
    }
}
