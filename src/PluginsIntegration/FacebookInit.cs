/*
 * Initializes the Facebook SDK when this object awakes and logs the login and initialization state
 * once the SDK reports completion.
 */
using UnityEngine;
using Facebook;
using Facebook.Unity;

namespace PluginsIntegration
{
    public class FacebookInit : MonoBehaviour
    {
        void Awake()
        {
            // The delegate runs only after initialization finishes, so the logged flags reflect
            // the completed state.
            FB.Init(delegate
            {
                string message = string.Format("OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'", 
                   FB.IsLoggedIn, FB.IsInitialized);

               // print to console in Unity engine
               Debug.Log("----------------------------");
               Debug.Log("FB: " + message);
               Debug.Log("----------------------------");
            }, null);
        }
    }
}
