/*
 * Connects the Tenjin SDK with the configured API key when the object starts and again each time
 * the app resumes from pause.
 */
using UnityEngine;

namespace PluginsIntegration
{
    public class TenjinObject : MonoBehaviour
    {
        public string API_KEY = "";

        // Start is called before the first frame update
        void Start()
        {
            Tenjin instance = Tenjin.getInstance(API_KEY);
            instance.Connect();
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // Only resuming reconnects; going into pause does nothing.
            if (!pauseStatus)
            {
                Tenjin instance = Tenjin.getInstance(API_KEY);
                instance.Connect();
            }
        }
    }
}
