/*
 * Holds a ball reference and two float settings, 5 and 1.33333 by default; Start is empty.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{
    public GameObject pallina;
    public float orthographicSize = 5;
    public float aspect = 1.33333f;

    // Use this for initialization
    void Start()
    {

    }
}
