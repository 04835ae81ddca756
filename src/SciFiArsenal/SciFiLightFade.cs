/*
 * Fades the attached Light linearly to zero over life seconds, destroying the object at zero if
 * killAfterLife is set.
 */
using UnityEngine;

namespace SciFiArsenal
{
public class SciFiLightFade : MonoBehaviour
{	

	[Header("Seconds to dim the light")]
	public float life = 0.2f;
	public bool killAfterLife = true;
	
	Light li;
	float initIntensity;
	
	void Start ()
	{
		if(gameObject.GetComponent<Light>()) 
		{
			li = gameObject.GetComponent<Light>();
			initIntensity = li.intensity;
	}
	else
	{
			print("No light object found on " + gameObject.name);
        }
	}
	

	void Update ()
	{
		if(gameObject.GetComponent<Light>()) {
		// Each frame removes the fraction deltaTime/life of the starting intensity; with life 0.2
		// at 60 fps that is about 8% per frame.
		li.intensity -= initIntensity * (Time.deltaTime / life);
		if (killAfterLife && li.intensity <= 0)
		{
			Destroy(gameObject);
		}
	}
    }
}
}
