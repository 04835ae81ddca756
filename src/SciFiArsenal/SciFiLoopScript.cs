/*
 * Spawns chosenEffect at this object's pose and destroys that copy after loopTimeLimit seconds. It
 * then restarts the coroutine to spawn the next copy, looping from Start onward.
 */
using UnityEngine;
using System.Collections;

namespace SciFiArsenal
{

public class SciFiLoopScript : MonoBehaviour
{
    public GameObject chosenEffect;
    public float loopTimeLimit = 2f;

    void Start()
    {
        PlayEffect();
    }

    public void PlayEffect()
	{
		StartCoroutine("EffectLoop");
	}

	IEnumerator EffectLoop()
	{
		var effectPlayer = Instantiate(chosenEffect, transform.position, transform.rotation);
		yield return new WaitForSeconds(loopTimeLimit);
        Destroy(effectPlayer);
        PlayEffect();
	}
}
}
