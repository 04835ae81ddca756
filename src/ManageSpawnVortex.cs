using UnityEngine;

/// <summary>
/// Spawns the first vortex prefab at a fixed point every targetTime seconds.
/// </summary>
public class ManageSpawnVortex : MonoBehaviour
{
    public GameObject[] vortexSprite;
    public float timerSpawn;
    public float targetTime;


    // Start is called before the first frame update
    void Start()
    {
        timerSpawn = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The timer advances by frame time, so the spawn interval does not depend on frame rate.
        timerSpawn += Time.deltaTime;

        if(timerSpawn >= targetTime)
        {
            Instantiate(vortexSprite[0], new Vector3(0, 1f, 11f), Quaternion.identity);
            // Resetting to 0 drops any time past the target: with targetTime 2 and 0.3 s frames, a
            // spawn lands at 2.1 s and the next count starts fresh. At most one spawn happens per
            // frame.
            timerSpawn = 0;
        }

    }
}
