// Stand-in for the Tenjin attribution SDK: one instance per API key; Connect reports a session as one
// line of output instead of sending it.
using System.Collections.Generic;
using UnityEngine;

public class Tenjin
{
    private static Dictionary<string, Tenjin> sInstances = new Dictionary<string, Tenjin>();
    private string mApiKey;

    public static Tenjin getInstance(string apiKey)
    {
        if (!sInstances.TryGetValue(apiKey, out Tenjin instance))
        {
            sInstances[apiKey] = instance = new Tenjin { mApiKey = apiKey };
        }
        return instance;
    }

    public void Connect()
    {
        Debug.Log("Tenjin: session reported for API key '" + mApiKey + "'");
    }
}
