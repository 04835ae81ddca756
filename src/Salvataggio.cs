/*
 * Keeps one persistent holder of player progress and settings, and stores it as a single binary
 * file under the app's persistent data path. The first instance to wake becomes the static control
 * and survives scene loads, while later copies destroy themselves. Save copies the fields into a
 * nested serializable snapshot and overwrites the file. Load reads a snapshot back, if the file
 * exists, through a binder that admits only that snapshot type, then copies its values over the
 * fields. Other scripts change the fields through control and call Save to keep them.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Salvataggio : MonoBehaviour{
    /// <summary>
    /// Set in Awake by the first instance. The other scripts here reach the saved values only
    /// through it, so this Awake must already have run.
    /// </summary>
    public static Salvataggio control;

    public bool isAccelerometerEnable;
    public bool tutorial;
    public bool isLevelFinisched;
    public int bloccaAds;
    public int countPlay;
    /// <summary>
    /// VideoAds picks one of four loading texts from the values 0 to 3.
    /// </summary>
    public int linguaScelta;
    public int highScore;
    public int highScoreOnline;
    public int monete;

    public int pallinaPrima;
    public int pallinaSeconda;
    public int pallinaTerza;
    public int pallinaQuarta;
    public int pallinaQuinta;
    public int pallinaSesta;
    public int pallinaSettima;
    public int pallinaOttava;
    public int pallinaNona;
    public int pallinaDecima;

    public int continueAds;
    /// <summary>
    /// Hour of the last ad reward, 0 to 23, written and compared by VideoAds.
    /// </summary>
    public int oraAds;
    public int orarioBox;
    public int orarioBoxMinuti;
    public int giornoUltimaApertura;

    public int trophies;
    public int starsOnline;
    public string myNameOnline;
    public bool uscitoDallaPartita;

    /// <summary>
    /// SincronizzazioneOnline uses the four-label layout for 1 and the two-label layout for 0.
    /// </summary>
    public int fakePlayer;

    public GameObject gameover1;
    public Text trofeiPresi1;
    public Text posizione1;
    public Text score1;

    public GameObject gameover2;
    public Text trofeiPresi2;
    public Text posizione2;
    public Text score2;

    public GameObject gameover3;
    public Text trofeiPresi3;
    public Text posizione3;
    public Text score3;

    public GameObject gameover4;
    public Text trofeiPresi4;
    public Text posizione4;
    public Text score4;

    public int giorno;

    public int sfondoPrimo;
    public int sfondoSecondo;
    public int sfondoTerzo;


    // Use this for initialization
    void Start() {

    }

    void Awake()
    {
        // Set on the process before this object does any serialization. It runs on every instance
        // that wakes, including duplicates that are then destroyed.
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;

        }
        else if (control != this)
        {
            // A later copy, for example one from reloading the scene that holds this object,
            // removes its whole GameObject, so control stays the one kept instance.
            Destroy(gameObject);
        }
    }

    public void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates any earlier file, so each Save replaces the whole record rather
        // than merging into it.
        FileStream file = File.Create(Application.persistentDataPath + "/playerData.dat");

        PlayerData data = new PlayerData();

        data.isAccelerometerEnable = isAccelerometerEnable;
        data.countPlay = countPlay;
        data.tutorial = tutorial;
        data.linguaScelta = linguaScelta;
        data.highScore = highScore;
        data.highScoreOnline = highScoreOnline;
        data.monete = monete;
        data.isLevelFinisched = isLevelFinisched;

        data.continueAds = continueAds;
        data.oraAds = oraAds;
        data.orarioBox = orarioBox;
        data.orarioBoxMinuti = orarioBoxMinuti;
        data.giornoUltimaApertura = giornoUltimaApertura;

        data.trophies = trophies;
        data.starsOnline = starsOnline;
        data.myNameOnline = myNameOnline;

        data.fakePlayer = fakePlayer;

        data.pallinaPrima = pallinaPrima;
        data.pallinaSeconda = pallinaSeconda;
        data.pallinaTerza = pallinaTerza;
        data.pallinaQuarta = pallinaQuarta;
        data.pallinaQuinta = pallinaQuinta;
        data.pallinaSesta = pallinaSesta;
        data.pallinaSettima = pallinaSettima;
        data.pallinaOttava = pallinaOttava;
        data.pallinaNona = pallinaNona;
        data.pallinaDecima = pallinaDecima;

        data.sfondoPrimo = sfondoPrimo;
        data.sfondoSecondo = sfondoSecondo;
        data.sfondoTerzo = sfondoTerzo;
 
        data.bloccaAds = bloccaAds;
        
        data.giorno = giorno;

        // The snapshot holds only plain values. The UI references on this component are not part
        // of it.
        bf.Serialize(file, data);
        file.Close();
    }

    public void Load()
    {
        // With no file, for example on first launch, every field keeps its current value.
        if (File.Exists(Application.persistentDataPath + "/playerData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder is set before Deserialize runs, so a file naming any other type fails
            // with SerializationException instead of building that type.
            bf.Binder = new PlayerDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/playerData.dat", FileMode.Open);

            PlayerData data;
            // If reading fails, the finally block still closes the file, and the exception leaves
            // Load before any field is overwritten.
            try
            {
                data = (PlayerData)bf.Deserialize(file);
            }
            finally
            {
                file.Close();
            }

            // Copying starts only after a whole snapshot has been read, so the fields are never
            // left partly loaded from one file.
            isAccelerometerEnable = data.isAccelerometerEnable;
            countPlay = data.countPlay;
            tutorial = data.tutorial;
            linguaScelta = data.linguaScelta;
            highScore = data.highScore;
            highScoreOnline = data.highScoreOnline;
            monete = data.monete;
            isLevelFinisched = data.isLevelFinisched;

            bloccaAds = data.bloccaAds;

            continueAds = data.continueAds;
            oraAds = data.oraAds;
            orarioBox = data.orarioBox;
            orarioBoxMinuti = data.orarioBoxMinuti;
            giornoUltimaApertura = data.giornoUltimaApertura;

            trophies = data.trophies;
            starsOnline = data.starsOnline;
            myNameOnline = data.myNameOnline;

            fakePlayer = data.fakePlayer;

            pallinaPrima = data.pallinaPrima;
            pallinaSeconda = data.pallinaSeconda;
            pallinaTerza = data.pallinaTerza;
            pallinaQuarta = data.pallinaQuarta;
            pallinaQuinta = data.pallinaQuinta;
            pallinaSesta = data.pallinaSesta;
            pallinaSettima = data.pallinaSettima;
            pallinaOttava = data.pallinaOttava;
            pallinaNona = data.pallinaNona;
            pallinaDecima = data.pallinaDecima;

            sfondoPrimo = data.sfondoPrimo;
            sfondoSecondo = data.sfondoSecondo;
            sfondoTerzo = data.sfondoTerzo;

            giorno = data.giorno;
        }
    }

    // Only the save data type may be read back from the file
    sealed class PlayerDataBinder : SerializationBinder
    {
        /// <summary>
        /// assemblyName is ignored, so a match depends only on the full type name.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(PlayerData).FullName)
            {
                return typeof(PlayerData);
            }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

    /// <summary>
    /// Only fields that are copied in both Save and Load carry a value from one session to the
    /// next.
    /// </summary>
    [Serializable]
    class PlayerData
    {
        public bool isAccelerometerEnable;
        public bool tutorial;
        public bool isLevelFinisched;

        public int bloccaAds;

        public int countPlay;
        public int linguaScelta;
        public int highScore;
        public int highScoreOnline;

        public int monete;
        public int continueAds;
        
        public int oraAds;
        public int orarioBox;
        public int orarioBoxMinuti;
        public int giornoUltimaApertura;

        public int trophies;
        public int starsOnline;
        public string myNameOnline;
        public bool uscitoDallaPartita;

        public int fakePlayer;

        public int pallinaPrima;
        public int pallinaSeconda;
        public int pallinaTerza;
        public int pallinaQuarta;
        public int pallinaQuinta;
        public int pallinaSesta;
        public int pallinaSettima;
        public int pallinaOttava;
        public int pallinaNona;
        public int pallinaDecima;

        public int sfondoPrimo;
        public int sfondoSecondo;
        public int sfondoTerzo;

        public int giorno;
    }


}
