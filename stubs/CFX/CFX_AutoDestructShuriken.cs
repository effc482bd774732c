// Stand-in for the CFX particle-effect asset: an effect draws nothing and lasts duration seconds of
// scaled time.
using System;
using System.Collections;
using UnityEngine;

public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public float duration = 1;

    public void play(Action onEnd)
    {
        StartCoroutine(run(onEnd));
    }

    private IEnumerator run(Action onEnd)
    {
        yield return new WaitForSeconds(duration);
        onEnd();
    }
}
