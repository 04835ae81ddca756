/*
 * Controls one player's ball in a Photon match and works out its game-over result. Every frame,
 * Update wires up the game-over texts if needed, moves and spins the ball, drops trail objects,
 * and sets speed, spin and a localized speed banner from ManageScoreOnline's score. Only the
 * owning client scores points, spawns levels in real-player mode and handles an obstacle hit;
 * other clients ease their copy toward the position the owner streams. On death the owner computes
 * a finishing position and trophy change, fills the panel found by Update, sends MandaEsplosione
 * so every client destroys its copy, and leaves the room.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ManageBallOnline : Photon.PunBehaviour {

    public int velocityRotation;
    public GameObject scia;

    /// <summary>
    /// Seconds since the last trail object was spawned; it is reset to 0 on each spawn.
    /// </summary>
    public float off;
    
    
    /// <summary>
    /// Label canvas that Update keeps 0.2 units above the ball every frame.
    /// </summary>
    public Canvas pallinaID;
    /// <summary>
    /// Finishing position set in OnCollisionEnter and shown as "#n", where 1 is the best place.
    /// </summary>
    int variabilePosizione;
    /// <summary>
    /// Set true once the owner's ball hits an obstacle; Start resets it to false.
    /// </summary>
    public bool isDieOnline;
    int giocatoriTotali;

    public GameObject gameOverContainer;
    public GameObject gameOver;
    public Text trofei;
    public Text score;
    public Text posizione;
    public Text gameOverOnlineText;
    /// <summary>
    /// Last position received from the owning client; only copies this client does not own move
    /// toward it.
    /// </summary>
    Vector3 realPos; 
    public GameObject[] fakePlayer;
    public GameObject daDistruggere;
    /// <summary>
    /// Forward distance along z added per frame, not per second, so real speed follows the frame
    /// rate. The score tier overwrites it every Update.
    /// </summary>
    public float velocity;
    // Use this for initialization
	void Awake () {
        
        // ManageGame.manageGame must already be assigned when this Awake runs, or the trail prefab
        // lookup throws.
        off = 0;
        scia = ManageGame.manageGame.scia;
        
        
	}

    void Start(){

        isDieOnline = false;
        Debug.Log(giocatoriTotali.ToString());
        
    }
	// Update is called once per frame
	void Update () {
        
        // The container is searched by name every frame until it is found, so it can appear in the
        // scene after this ball. OnCollisionEnter relies on these references being filled before
        // the first obstacle hit.
        if(gameOverContainer == null){
            gameOverContainer = GameObject.Find("GameOverOnlineContainer");
        }
        if(gameOverContainer != null){

                if(gameOver == null){
                    // The lookups use fixed child indices: child 0 of the container is the panel,
                    // and children 3, 4, 5 and 8 of the panel are the score, position, trophy and
                    // online-best texts. Reordering those children in the scene breaks this
                    // mapping.
                    gameOver = gameOverContainer.transform.GetChild(0).gameObject;
                }
                
                if(trofei == null){
                    trofei = gameOver.transform.GetChild(5).GetComponent<Text>();
                }
                if(score == null){
                    score =  gameOver.transform.GetChild(3).GetComponent<Text>();
                }
                if(posizione == null){
                    posizione =  gameOver.transform.GetChild(4).GetComponent<Text>();
                }
                if(gameOverOnlineText == null){
                    gameOverOnlineText =  gameOver.transform.GetChild(8).GetComponent<Text>();
                }
        }

        float Yline = this.gameObject.transform.position.y;
        // The label follows the ball's x and z exactly and sits 0.2 above its current height.
        pallinaID.transform.position = new Vector3(this.gameObject.transform.position.x , Yline + 0.2f , this.gameObject.transform.position.z);
        
        
        // A copy owned by another client moves only 0.1% of the gap toward the last received
        // position each frame. The same local forward motion below is added on top, so it mostly
        // advances by local simulation.
        if(!photonView.isMine){
            this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, this.realPos, 0.001f);
            
        }
        

        // Spin is velocityRotation degrees about x per frame, and forward motion is velocity units
        // along z per frame.
        this.gameObject.transform.Rotate(velocityRotation,0,0);
        this.gameObject.transform.position += new Vector3(0,0,velocity);

        
        // At 60 fps (frames of about 0.0167 s), off reaches about 0.1 on the sixth frame, so a
        // trail object spawns roughly every sixth frame. Any time past 0.09 is dropped by the
        // reset.
        off += Time.deltaTime;
        if(off >= 0.09f){
            Instantiate(scia, transform.position, Quaternion.identity);
            off = 0;
        }

        // Score tiers set speed and spin every frame, with spin equal to a base plus
        // ManageGame.countOro. Under 10: 0.4 and 18. 10–24: 0.5 and 21. 25–39: 0.6 and 24. 40–54:
        // 0.7 and 30. 55–69: 0.75 and 35. 70–84: 0.8 and 45. 85 and up: 0.85 and 65. Example:
        // score 30 with countOro 2 gives velocity 0.6 and spin 26.
        if(ManageScoreOnline.manageScoreOnline.score < 10){
                        
                        velocity = 0.4f;
                        // Below score 10 the speed banner is hidden.
                        ManageScoreOnline.manageScoreOnline.speed.gameObject.SetActive(false);
                        velocityRotation = 18+ManageGame.manageGame.countOro;


                    
        }

        if(ManageScoreOnline.manageScoreOnline.score >= 10 && ManageScoreOnline.manageScoreOnline.score <25){
                    
                        ManageScoreOnline.manageScoreOnline.speed.gameObject.SetActive(true);
                        // linguaScelta 0 to 3 picks the banner's language; any other value leaves
                        // the previous text unchanged.
                        if(Salvataggio.control.linguaScelta == 0){
                             ManageScoreOnline.manageScoreOnline.speed.text = "SPEED X2";
                         }
                        if(Salvataggio.control.linguaScelta == 1){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCITA X2";
                        }
                        if(Salvataggio.control.linguaScelta == 2){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCIDAD X2";
                        }
                        if(Salvataggio.control.linguaScelta == 3){
                             ManageScoreOnline.manageScoreOnline.speed.text = "速度 X2";
                        }
                        velocity = 0.5f;
                        velocityRotation = 21+ManageGame.manageGame.countOro;
                        // Each tier has its own one-shot flag on ManageScoreOnline. The particle
                        // effect and sound therefore fire at most once per tier, even though this
                        // block runs every frame the score stays in range.
                        if(ManageScoreOnline.manageScoreOnline.speedx2 == false){
                            
                            // The effect and sound are skipped if the particles are already
                            // active, but the tier flag is still set.
                            if(ManageGame.manageGame.particlespalla.activeInHierarchy == false){
                                ManageGame.manageGame.particlespalla.gameObject.SetActive(true);
                                ManageGame.manageGame.velocity.Play();
                            }


                            ManageScoreOnline.manageScoreOnline.speedx2 = true;
                        }
                    
        }
        if(ManageScoreOnline.manageScoreOnline.score >= 25 && ManageScoreOnline.manageScoreOnline.score <40){
                        ManageScoreOnline.manageScoreOnline.speed.gameObject.SetActive(true);
                        if(Salvataggio.control.linguaScelta == 0){
                             ManageScoreOnline.manageScoreOnline.speed.text = "SPEED X3";
                         }
                        if(Salvataggio.control.linguaScelta == 1){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCITA X3";
                        }
                        if(Salvataggio.control.linguaScelta == 2){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCIDAD X3";
                        }
                        if(Salvataggio.control.linguaScelta == 3){
                             ManageScoreOnline.manageScoreOnline.speed.text = "速度 X3";
                        }



                        velocity = 0.6f;
                        velocityRotation = 24+ManageGame.manageGame.countOro;
                        if(ManageScoreOnline.manageScoreOnline.speedx3 == false){
                            
                            if(ManageGame.manageGame.particlespalla.activeInHierarchy == false){
                                ManageGame.manageGame.particlespalla.gameObject.SetActive(true);
                                ManageGame.manageGame.velocity.Play();
                            }


                            ManageScoreOnline.manageScoreOnline.speedx3 = true;
                        }
        }
        if(ManageScoreOnline.manageScoreOnline.score >= 40 && ManageScoreOnline.manageScoreOnline.score <55){
                        ManageScoreOnline.manageScoreOnline.speed.gameObject.SetActive(true);
                        if(Salvataggio.control.linguaScelta == 0){
                             ManageScoreOnline.manageScoreOnline.speed.text = "SPEED X4";
                         }
                        if(Salvataggio.control.linguaScelta == 1){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCITA X4";
                        }
                        if(Salvataggio.control.linguaScelta == 2){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCIDAD X4";
                        }
                        if(Salvataggio.control.linguaScelta == 3){
                             ManageScoreOnline.manageScoreOnline.speed.text = "速度 X4";
                        }



                        velocity = 0.7f;
                        velocityRotation = 30+ManageGame.manageGame.countOro;
                        if(ManageScoreOnline.manageScoreOnline.speedx4 == false){
                            
                            if(ManageGame.manageGame.particlespalla.activeInHierarchy == false){
                                ManageGame.manageGame.particlespalla.gameObject.SetActive(true);
                                ManageGame.manageGame.velocity.Play();
                            }


                            ManageScoreOnline.manageScoreOnline.speedx4 = true;
                        }
        }
         if(ManageScoreOnline.manageScoreOnline.score >= 55 && ManageScoreOnline.manageScoreOnline.score <70){
                         ManageScoreOnline.manageScoreOnline.speed.gameObject.SetActive(true);
                         if(Salvataggio.control.linguaScelta == 0){
                             ManageScoreOnline.manageScoreOnline.speed.text = "SPEED X5";
                         }
                        if(Salvataggio.control.linguaScelta == 1){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCITA X5";
                        }
                        if(Salvataggio.control.linguaScelta == 2){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCIDAD X5";
                        }
                        if(Salvataggio.control.linguaScelta == 3){
                             ManageScoreOnline.manageScoreOnline.speed.text = "速度 X5";
                        }



                        velocity = 0.75f;
                        velocityRotation = 35+ManageGame.manageGame.countOro;
                        if(ManageScoreOnline.manageScoreOnline.speedx5 == false){
                            
                            if(ManageGame.manageGame.particlespalla.activeInHierarchy == false){
                                ManageGame.manageGame.particlespalla.gameObject.SetActive(true);
                                ManageGame.manageGame.velocity.Play();
                            }


                            ManageScoreOnline.manageScoreOnline.speedx5 = true;
                        }
        }
        if(ManageScoreOnline.manageScoreOnline.score >= 70 && ManageScoreOnline.manageScoreOnline.score <85){
                        ManageScoreOnline.manageScoreOnline.speed.gameObject.SetActive(true);
                        if(Salvataggio.control.linguaScelta == 0){
                             ManageScoreOnline.manageScoreOnline.speed.text = "SPEED X6";
                         }
                        if(Salvataggio.control.linguaScelta == 1){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCITA X6";
                        }
                        if(Salvataggio.control.linguaScelta == 2){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCIDAD X6";
                        }
                        if(Salvataggio.control.linguaScelta == 3){
                             ManageScoreOnline.manageScoreOnline.speed.text = "速度 X6";
                        }


                        velocity = 0.8f;
                        velocityRotation = 45+ManageGame.manageGame.countOro;
                        if(ManageScoreOnline.manageScoreOnline.speedx6 == false){
                            
                            if(ManageGame.manageGame.particlespalla.activeInHierarchy == false){
                                ManageGame.manageGame.particlespalla.gameObject.SetActive(true);
                                ManageGame.manageGame.velocity.Play();
                            }


                            ManageScoreOnline.manageScoreOnline.speedx6 = true;
                        }
        }
        // The top tier has no upper bound, and speedx7 is its one-shot flag.
        if(ManageScoreOnline.manageScoreOnline.score >= 85){
                        ManageScoreOnline.manageScoreOnline.speed.gameObject.SetActive(true);
                        if(Salvataggio.control.linguaScelta == 0){
                             ManageScoreOnline.manageScoreOnline.speed.text = "SPEED MAX";
                         }
                        if(Salvataggio.control.linguaScelta == 1){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCITA MAX";
                        }
                        if(Salvataggio.control.linguaScelta == 2){
                             ManageScoreOnline.manageScoreOnline.speed.text = "VELOCIDAD MAX";
                        }
                        if(Salvataggio.control.linguaScelta == 3){
                             ManageScoreOnline.manageScoreOnline.speed.text = "速度 MAX";
                        }

                        velocity = 0.85f;
                        velocityRotation = 65+ManageGame.manageGame.countOro;
                        if(ManageScoreOnline.manageScoreOnline.speedx7 == false){
                            
                            if(ManageGame.manageGame.particlespalla.activeInHierarchy == false){
                                ManageGame.manageGame.particlespalla.gameObject.SetActive(true);
                                ManageGame.manageGame.velocity.Play();
                            }


                            ManageScoreOnline.manageScoreOnline.speedx7 = true;
                        }
        }
	}
    
    /// <summary>
    /// The owner writes its current position and other clients read it into realPos, which Update
    /// lerps toward. The read must mirror the write: one Vector3 each way.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {
        if (stream.isWriting) {
            
            stream.SendNext(this.gameObject.transform.position);
        } else {
            realPos = (Vector3)stream.ReceiveNext();
        }
    }

    void OnCollisionEnter(Collision coll){
        // Only the owning client handles an obstacle hit, so trophies and stars change once, on
        // that client.
        if(coll.gameObject.tag == "Ostacoli" && gameObject.GetComponent<PhotonView>().isMine){
                
                Debug.Log("DIE");
                
                isDieOnline = true;
                int aggiuntivo = 0;
                Connection.connection.checknocreateroom = 0;
                // gameOver and the texts used below must already have been found by Update; until
                // then they are null.
                gameOver.SetActive(true);
                // Real-player mode: the position is the room's player count at the moment of
                // death, counting this player. With two players left, this is second place and
                // loses 20–31 trophies. With one left, it is first place and gains 20–31 trophies
                // and one star. With three or more, only the position is shown.
                if(Salvataggio.control.fakePlayer == 0){
                            variabilePosizione = PhotonNetwork.room.PlayerCount;
                            if(variabilePosizione > 2){
                                variabilePosizione = PhotonNetwork.room.PlayerCount;

                            }
                            if(variabilePosizione == 2){
                                aggiuntivo += UnityEngine.Random.Range(20,32);
                                Salvataggio.control.trophies -= aggiuntivo;
                                trofei.text = "-" + aggiuntivo.ToString();
                            }
                            if(variabilePosizione == 1){
                                aggiuntivo += UnityEngine.Random.Range(20,32);
                                Salvataggio.control.trophies += aggiuntivo;
                                trofei.text = "+" + aggiuntivo.ToString();
                                Salvataggio.control.starsOnline += 1;
                            }

                }else{
                            
                            // Fake-player mode: the position is the number of live objects tagged
                            // PallinaClone plus one. For example, two clones still rolling gives
                            // #3.
                            GameObject[] fakePlayer = GameObject.FindGameObjectsWithTag("PallinaClone");
                       
                            variabilePosizione = fakePlayer.Length + 1;
                            // Above 4 the room's player count is used instead, and trophies change
                            // only if that count is between 1 and 4.
                            if(variabilePosizione > 4){
                                variabilePosizione = PhotonNetwork.room.PlayerCount;

                            }
                            // Fourth place loses 10–14 trophies, since the int upper bound is
                            // exclusive.
                            if(variabilePosizione == 4){
                                aggiuntivo += UnityEngine.Random.Range(10,15);
                                Salvataggio.control.trophies -= aggiuntivo;
                                trofei.text = "-" + aggiuntivo.ToString();

                            }
                            // Third place loses 5–9 trophies.
                            if(variabilePosizione == 3){
                                aggiuntivo += UnityEngine.Random.Range(5,10);
                                Salvataggio.control.trophies -= aggiuntivo;
                                trofei.text = "-" + aggiuntivo.ToString();
                            }
                            // Second place gains 10–19 trophies and one star.
                            if(variabilePosizione == 2){
                                aggiuntivo += UnityEngine.Random.Range(10,20);
                                Salvataggio.control.trophies += aggiuntivo;
                                trofei.text = "+" + aggiuntivo.ToString();
                                Salvataggio.control.starsOnline += 1;
                            }
                            // First place gains 20–31 trophies and two stars.
                            if(variabilePosizione == 1){
                                aggiuntivo += UnityEngine.Random.Range(20,32);
                                Salvataggio.control.trophies += aggiuntivo;
                                trofei.text = "+" + aggiuntivo.ToString();
                                Salvataggio.control.starsOnline += 2;
                            }

                }
                
                // This text shows the stored online best, not this run's score.
                gameOverOnlineText.text = Salvataggio.control.highScoreOnline.ToString();
                


                posizione.text = "#"+variabilePosizione.ToString();
                Debug.Log("DIE");
                
                // The explosion is network-instantiated so every client sees it. MandaEsplosione
                // then runs on all clients, including this one. Destroy takes effect only after
                // the current update, so the lines below still run.
                PhotonNetwork.Instantiate(ManageGame.manageGame.particlesOnline[0].name ,coll.gameObject.transform.position ,Quaternion.identity, 0);
                photonView.RPC("MandaEsplosione" , PhotonTargets.All);
                ManageGame.manageGame.gameOverSound.Play();
                // The score is frozen into scoreAtGameover, then shown with a label in the chosen
                // language.
                ManageScoreOnline.manageScoreOnline.scoreAtGameover = ManageScoreOnline.manageScoreOnline.score;
                if(Salvataggio.control.linguaScelta == 0){
                        score.text = "SCORE: " + ManageScoreOnline.manageScoreOnline.scoreAtGameover.ToString();
                 }
                 if(Salvataggio.control.linguaScelta == 1){
                        score.text = "PUNTEGGIO: " + ManageScoreOnline.manageScoreOnline.scoreAtGameover.ToString();
                 }
                 if(Salvataggio.control.linguaScelta == 2){
                       score.text = "PUNTUACION: " + ManageScoreOnline.manageScoreOnline.scoreAtGameover.ToString();
                 }
                 if(Salvataggio.control.linguaScelta == 3){
                       score.text = "比分: " + ManageScoreOnline.manageScoreOnline.scoreAtGameover.ToString();
                 }
                 
                posizione.text = "#"+variabilePosizione.ToString();
                // The room is left only after the RPC and the networked explosion have been
                // issued.
                Connection.connection.AccessoLeaveRoomDie();
                  posizione.text = "#"+variabilePosizione.ToString();
                  Debug.Log(variabilePosizione.ToString());
                


        }
    }
    


    [PunRPC]
    public void MandaEsplosione(){
        // Unity objects test false once destroyed, so Destroy is skipped for a copy that is
        // already gone.
        if(this.gameObject){
            Destroy(this.gameObject);
        }
        Debug.Log("Destroy" + this.gameObject.ToString());
    }
    void OnTriggerEnter(Collider coll){
        
        // Passing a PassaFakeBall trigger scores one point only on the owner. Every client,
        // however, resets all PivotClone balls: each has trovatoCollider cleared and gets a new
        // forward speed of 11 or 12.
        if(coll.gameObject.tag == "PassaFakeBall"){
            if(photonView.isMine){
                ManageScoreOnline.manageScoreOnline.score += 1;
                ManageScoreOnline.manageScoreOnline.textScore.text = ManageScoreOnline.manageScoreOnline.score.ToString();
            }
            GameObject[] fakePallineInGioco = GameObject.FindGameObjectsWithTag("PivotClone");
            foreach(GameObject clonePallina in fakePallineInGioco){
                clonePallina.gameObject.transform.GetComponent<PallinaMovementClone>().trovatoCollider = false;
                clonePallina.gameObject.transform.GetComponent<PallinaMovementClone>().velocityZ = UnityEngine.Random.Range(11,13);
                Debug.Log("riattiva rotazione");
            }
        }




        // In fake-player mode, any copy of the ball that touches a NuovoLivello marker spawns the
        // next level; there is no ownership check.
        if(Salvataggio.control.fakePlayer == 1){

            if(coll.gameObject.tag == "NuovoLivello"){
                Destroy(coll.gameObject);
                Debug.Log("ENTER LIVELLO");
                float disLiv = this.gameObject.transform.position.z;
                // rand is 0 to 8. Indices 0–7 spawn at y 1 with a random z tilt of −90 to 89
                // degrees; index 8 spawns at y 0.45 with no tilt. In both cases the level lands 23
                // units ahead of the ball.
                int rand = UnityEngine.Random.Range(0,9);
                Debug.Log("ENTER LIVELLO");

                if(rand <= 7){
                    GameObject livelloOggetto = Instantiate(Connection.connection.livelli[rand], new Vector3(0,1,disLiv+23), Quaternion.identity);
                    livelloOggetto.transform.rotation = Quaternion.Euler(new Vector3(0,0,UnityEngine.Random.Range(-90,90)));
                }
                if(rand == 8){
                    Instantiate(Connection.connection.livelli[rand], new Vector3(0,0.45f,disLiv+23), Quaternion.identity);
                }
                

            
  
        
        
            
            }
        }else if(coll.gameObject.tag == "NuovoLivello" && gameObject.GetComponent<PhotonView>().isMine){
                // Real-player mode: only the owner spawns levels, saves first, and steps through
                // livelli in order instead of at random.
                Destroy(coll.gameObject);
                Salvataggio.control.Save();
                
                float disLiv = this.gameObject.transform.position.z;
                // livello cycles 1 to 8, then 0, and repeats. For example, 8 becomes 9, wraps to
                // 0, and livelli[0] spawns at y 1; only index 8 uses y 0.45.
                Connection.connection.livello += 1;

            if(Connection.connection.livello == 9){
                Connection.connection.livello = 0;
            }
            if(Connection.connection.livello < 8){
                Instantiate(Connection.connection.livelli[Connection.connection.livello], new Vector3(0,1,disLiv+23), Quaternion.identity);
                                
            }else if(Connection.connection.livello == 8){
                Instantiate(Connection.connection.livelli[Connection.connection.livello], new Vector3(0,0.45f,disLiv+23), Quaternion.identity);
            }
  
        
        
            
            }
    }
	
}
