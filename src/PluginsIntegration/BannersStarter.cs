/*
 * Waits one second after the object starts, then asks IronSrcIntegration to show the banner ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PluginsIntegration
{
    public class BannersStarter : MonoBehaviour
    {
        private IEnumerator Start()
        {
            yield return new WaitForSeconds(1);

            IronSrcIntegration.instance.showBanner();
        }
    }
}
