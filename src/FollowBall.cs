/*
 * Moves this object along z by the current ball's velocity each frame. In online play, while
 * Connection's gameplay canvas is active, it follows the ball tagged Pallina1 to Pallina4 that
 * matches the local Photon player ID. Otherwise, during offline gameplay, it follows the ball
 * tagged Pallina.
 */
using UnityEngine;

public class FollowBall : MonoBehaviour
{

    public GameObject pallina;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Connection.connection.canvasGameplay.activeInHierarchy)
        {
            // Each lookup runs only while pallina is null and only for its own player ID, so IDs
            // outside 1 to 4 never find a ball.
            if (pallina == null)
            {
                if (PhotonNetwork.player.ID == 1)
                {
                    pallina = GameObject.FindGameObjectWithTag("Pallina1");
                }
            }
            if (pallina == null)
            {
                if (PhotonNetwork.player.ID == 2)
                {
                    pallina = GameObject.FindGameObjectWithTag("Pallina2");
                }
            }
            if (pallina == null)
            {
                if (PhotonNetwork.player.ID == 3)
                {
                    pallina = GameObject.FindGameObjectWithTag("Pallina3");
                }
            }
            if (pallina == null)
            {
                if (PhotonNetwork.player.ID == 4)
                {
                    pallina = GameObject.FindGameObjectWithTag("Pallina4");
                }
            }
            // Unity's bool conversion is false for a missing or destroyed object, so movement
            // waits until a ball is found; the velocity is added once per frame.
            if (pallina)
            {
                gameObject.transform.position = gameObject.transform.position + new Vector3(0f, 0f, pallina.GetComponent<ManageBallOnline>().velocity);
            }

        }
        else if (ManageGame.manageGame.gamePlay.activeInHierarchy)
        {
            if (pallina == null)
            {
                pallina = GameObject.FindGameObjectWithTag("Pallina");
            }
            if (pallina)
            {
                gameObject.transform.position = gameObject.transform.position + new Vector3(0f, 0f, pallina.GetComponent<ManageBall>().velocity);
            }
        }


    }
}
