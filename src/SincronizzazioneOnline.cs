/*
 * Drives the player labels of an online match over Photon. CallOnStartOfMatch chooses which Text
 * objects player1 to player4 and youArePlayerN refer to, based on Salvataggio.control.fakePlayer.
 * It shows or hides those labels, clears their text and then writes the local player number.
 * MandaMessage sends one of three fixed messages as an RPC to everyone in the room, chosen by
 * message number and the sender's Photon player ID, and each receiving RPC rewrites one label. The
 * RPCs write through the reassigned fields, so CallOnStartOfMatch must run first for messages to
 * land on the labels that are shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SincronizzazioneOnline : Photon.PunBehaviour{

    public Text player1;
    public Text player2;
    public Text player3;
    public Text player4;
    
    public Text player1VS;
    public Text player2VS;
    public Text youArePlayerN;
    public Text youArePlayerNVS;

    public Text player1Bot;
    public Text player2Bot;
    public Text player3Bot;
    public Text player4Bot;
    public Text youArePlayerNBot;

    public int countPlayer1;
    public int countPlayer2;
    public int countPlayer3;
    public int countPlayer4;

    public static SincronizzazioneOnline syncOnline;

	// Use this for initialization
	void Awake () {
        // Only the first instance is stored. A later one keeps running but never replaces it.
        if (syncOnline == null)
        {
            syncOnline = this;
        }
	}

    public void CallOnStartOfMatch()
    {
        // With 1, all four Bot labels become the active set and the VS labels are hidden.
        if (Salvataggio.control.fakePlayer == 1)
        {
            player1 = player1Bot;
            player2 = player2Bot;
            player3 = player3Bot;
            player4 = player4Bot;
            youArePlayerN = youArePlayerNBot;

            player1.gameObject.SetActive(true);
            player2.gameObject.SetActive(true);
            player3.gameObject.SetActive(true);
            player4.gameObject.SetActive(true);
            youArePlayerN.gameObject.SetActive(true);

            player1VS.gameObject.SetActive(false);
            player2VS.gameObject.SetActive(false);
            youArePlayerNVS.gameObject.SetActive(false);

            player1.text = "P1: ";
            player2.text = "P2: ";
            player3.text = "P3: ";
            player4.text = "P4: ";

            countPlayer1 = 0;
            countPlayer2 = 0;
            countPlayer3 = 0;
            countPlayer4 = 0;
        }


        // With 0, only the two VS labels show. player3 and player4 still point at the Bot labels
        // but are hidden, so messages from players 3 and 4 change hidden text. Any value other
        // than 0 or 1 keeps the previous label references and visibility.
        if (Salvataggio.control.fakePlayer == 0)
        {
            player1 = player1VS;
            player2 = player2VS;
            player3 = player3Bot;
            player4 = player4Bot;
            youArePlayerN = youArePlayerNVS;

            player1.gameObject.SetActive(true);
            player2.gameObject.SetActive(true);
            youArePlayerN.gameObject.SetActive(true);

            player3.gameObject.SetActive(false);
            player4.gameObject.SetActive(false);
            player1Bot.gameObject.SetActive(false);
            player2Bot.gameObject.SetActive(false);
            player3Bot.gameObject.SetActive(false);
            player4Bot.gameObject.SetActive(false);
            youArePlayerNBot.gameObject.SetActive(false);

            player1.text = "P1: ";
            player2.text = "P2: ";

            countPlayer1 = 0;
            countPlayer2 = 0;
        }

        // Runs in both modes and writes through whichever label youArePlayerN now refers to.
        YouAre();
    }

    //----------------------------------------------------------------------Synchronization---------------------------------------------------
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {

        }
    }
    // ------------------------------------------------------------------------------------------------------------------------------------
    //----------------------------------------------------------------------Future Messages---------------------------------------------------
   
	//Da chiamare
	public void MandaMessage (int i){

        // i selects the message, 1 to 3, and the local player ID selects the RPC and so the label
        // it rewrites. For example, player 3 calling MandaMessage(2) sends Messaggio2DalClient2,
        // and every client sets player3 to "P3: ops ". Other values of i, or IDs outside 1 to 4,
        // send nothing.
        if (i == 1)
        {
            if (PhotonNetwork.player.ID == 1)
            {
                // PhotonTargets.All runs the method on the sender too, so its own label updates
                // along with everyone else's. The name string must match a [PunRPC] method on this
                // component.
                photonView.RPC("Messaggio1DalMaster", PhotonTargets.All);
            }

            if (PhotonNetwork.player.ID == 2)
            {
                photonView.RPC("Messaggio1DalClient1", PhotonTargets.All);
            }

            if (PhotonNetwork.player.ID == 3)
            {
                photonView.RPC("Messaggio1DalClient2", PhotonTargets.All);
            }

            if (PhotonNetwork.player.ID == 4)
            {
                photonView.RPC("Messaggio1DalClient3", PhotonTargets.All);
            }

        }


        if (i == 2)
        {
            if (PhotonNetwork.player.ID == 1)
            {
                photonView.RPC("Messaggio2DalMaster", PhotonTargets.All);
            }

            if (PhotonNetwork.player.ID == 2)
            {
                photonView.RPC("Messaggio2DalClient1", PhotonTargets.All);
            }

            if (PhotonNetwork.player.ID == 3)
            {
                photonView.RPC("Messaggio2DalClient2", PhotonTargets.All);
            }

            if (PhotonNetwork.player.ID == 4)
            {
                photonView.RPC("Messaggio2DalClient3", PhotonTargets.All);
            }

        }

        if (i == 3)
        {
            if (PhotonNetwork.player.ID == 1)
            {
                photonView.RPC("Messaggio3DalMaster", PhotonTargets.All);
            }

            if (PhotonNetwork.player.ID == 2)
            {
                photonView.RPC("Messaggio3DalClient1", PhotonTargets.All);
            }

            if (PhotonNetwork.player.ID == 3)
            {
                photonView.RPC("Messaggio3DalClient2", PhotonTargets.All);
            }

            if (PhotonNetwork.player.ID == 4)
            {
                photonView.RPC("Messaggio3DalClient3", PhotonTargets.All);
            }

        }

    }

    //Future Messages
    [PunRPC]
    public void Messaggio1DalMaster()
    {
        // Each RPC below only replaces the text of one label, so a newer message overwrites the
        // previous one from the same player.
        player1.text = "P1: hi ";
    }


    [PunRPC]
    public void Messaggio2DalMaster()
    {
        player1.text = "P1: ops ";
    }


    [PunRPC]
    public void Messaggio3DalMaster()
    {
        player1.text = "P1: wow ";
    }
    // ------------------------------------------------------------------------------------------------------------
    [PunRPC]
    public void Messaggio1DalClient1()
    {
        player2.text = "P2: hi ";
    }


    [PunRPC]
    public void Messaggio2DalClient1()
    {
        player2.text = "P2: ops ";
    }

    [PunRPC]
    public void Messaggio3DalClient1()
    {
        player2.text = "P2: wow ";
    }
    // -----------------------------------------------------------------------------------------------------------------
    [PunRPC]
    public void Messaggio1DalClient2()
    {
        player3.text = "P3: hi ";
    }

    [PunRPC]
    public void Messaggio2DalClient2()
    {
        player3.text = "P3: ops ";
    }

    [PunRPC]
    public void Messaggio3DalClient2()
    {
        player3.text = "P3: wow ";
    }
    // -------------------------------------------------------------------------------------------------------------------
    [PunRPC]
    public void Messaggio1DalClient3()
    {
        player4.text = "P4: hi ";
    }

    [PunRPC]
    public void Messaggio2DalClient3()
    {
        player4.text = "P4: ops ";
    }

    [PunRPC]
    public void Messaggio3DalClient3()
    {
        player4.text = "P4: wow ";
    }

    //--------------------------------------------------------------------------------------------------------------------
    public void YouAre()
    {
        // Uses the local ID, so each client shows its own number, for example "You are P:2" on the
        // second player.
        youArePlayerN.text = "You are P:" + PhotonNetwork.player.ID;
    }

} // FINE SCRIPT
