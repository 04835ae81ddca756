using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Online matchmaking: joins a random room or makes one of four, then starts the match against the
/// players in the room or, when nobody comes in time, against three bots.
/// </summary>
public class Connection : Photon.PunBehaviour
{
    public static Connection connection;

    public GameObject canvasGameplay;
    public GameObject leaveOption;
    public GameObject pallinaOnline;
    public GameObject bot;
    public GameObject pallina;
    public GameObject[] livelli;
    public GameObject[] sfondi;
    public int livello;
    public int checknocreateroom;
    public float attesaBot = 5f;

    public Text stelle;
    public Text trofei;

    float countdownBot;

    void Awake()
    {
        if (connection == null){connection = this;}
    }

    /// <summary>
    /// Public because OnlineButton calls it each time the online screen opens.
    /// </summary>
    public void Start()
    {
        if (!PhotonNetwork.connected)
        {
            PhotonNetwork.ConnectUsingSettings("1.0");
        }
    }

    void Update()
    {
        // Still alone when the wait runs out: the match is played against bots.
        if (PhotonNetwork.inRoom && countdownBot > 0)
        {
            countdownBot -= Time.deltaTime;
            if (countdownBot <= 0)
            {
                IniziaPartita(1);
            }
        }
    }

    public void Attiva()
    {
        PhotonNetwork.JoinRandomRoom();
    }

    public override void OnPhotonRandomJoinFailed(object[] codeAndMsg)
    {
        if (checknocreateroom == 0)
        {
            checknocreateroom = 1;
            PhotonNetwork.CreateRoom(null, new RoomOptions() { MaxPlayers = 4 }, null);
        }
    }

    public override void OnJoinedRoom()
    {
        countdownBot = attesaBot;
        if (PhotonNetwork.room.PlayerCount > 1)
        {
            IniziaPartita(0);
        }
    }

    public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        if (countdownBot > 0)
        {
            IniziaPartita(0);
        }
    }

    /// <summary>
    /// fakePlayer 0 is a match against the players in the room, 1 against three bots.
    /// </summary>
    void IniziaPartita(int fakePlayer)
    {
        countdownBot = 0;
        // Saved at once: every background that appears loads the save again.
        Salvataggio.control.fakePlayer = fakePlayer;
        Salvataggio.control.Save();
        ManageGame.manageGame.online.SetActive(false);
        canvasGameplay.SetActive(true);
        pallina = PhotonNetwork.Instantiate(pallinaOnline.name, new Vector3(0f, 0.45f, -5.0f), Quaternion.identity, 0);
        pallina.tag = "Pallina" + PhotonNetwork.player.ID;
        livello = 0;
        Instantiate(livelli[livello], new Vector3(0f, 1f, 25f), Quaternion.identity);
        Instantiate(sfondi[0], new Vector3(0f, 1f, -2.3f), Quaternion.identity);
        if (fakePlayer == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                Instantiate(bot, new Vector3(0f, 1f, -5.0f), Quaternion.identity);
            }
        }
        SincronizzazioneOnline.syncOnline.CallOnStartOfMatch();
    }

    public void ManageStars()
    {
        stelle.text = Salvataggio.control.starsOnline.ToString();
        trofei.text = Salvataggio.control.trophies.ToString();
    }

    public void ChiudiLeaveOption()
    {
        leaveOption.SetActive(false);
    }

    public void AccessoLeaveRoom()
    {
        countdownBot = 0;
        canvasGameplay.SetActive(false);
        PhotonNetwork.LeaveRoom();
    }

    /// <summary>
    /// After the local ball's death the game-over panel stays up; the result is saved.
    /// </summary>
    public void AccessoLeaveRoomDie()
    {
        PhotonNetwork.LeaveRoom();
        Salvataggio.control.Save();
    }
}
