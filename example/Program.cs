/*
 * Each input line runs as one command between two snapshots of what the player sees, and only the
 * differences are printed. The scene is built once, and one frame runs before the first command is
 * read. Vista takes a snapshot as a flat dictionary of strings. Esegui dispatches each command and
 * either returns an error message or hands work to Host.Frame, and Differenze compares a snapshot
 * taken before the command with a fresh one taken after it. Button presses use reflection over
 * Host.Behaviours, and contacts are delivered as SendMessage calls to both objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: loads the scene, runs frames and passes on what the player does, one command
/// a line from standard input, printing after each what changed for the player.
/// </summary>
public static class Program
{
    /// <summary>
    /// One sixtieth of a second (about 0.0167 s), the step given to every Host.Frame call in this
    /// file.
    /// </summary>
    public const float frame = 1f / 60f;

    /// <summary>
    /// Set once in Main before the first Vista call; Vista reads its visibili list on every
    /// snapshot.
    /// </summary>
    static Scena scena;

    public static void Main()
    {
        // Set before Scena.Carica, so any script that checks the platform while the scene loads
        // already sees Android.
        Application.platform = RuntimePlatform.Android;
        // When RANDOM_SEED is unset or empty, the generator is left unseeded here; a value that is
        // not an integer makes int.Parse throw and ends the run before the scene is built.
        string seme = Environment.GetEnvironmentVariable("RANDOM_SEED");
        if (!string.IsNullOrEmpty(seme))
        {
            UnityEngine.Random.InitState(int.Parse(seme));
        }
        scena = Scena.Carica();
        // Taken before the first frame, so the output starts with whatever that frame changes,
        // including panels and texts that appear.
        Dictionary<string, string> prima = Vista();
        Host.Frame(frame);
        Differenze(prima);
        string riga;
        while ((riga = Console.ReadLine()) != null)
        {
            // Blank lines are skipped without echo; every other line, including a # comment, is
            // echoed with "> " before it is handled.
            riga = riga.Trim();
            if (riga.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + riga);
            if (riga.StartsWith("#"))
            {
                continue;
            }
            // Every error path in Esegui returns before any frame runs, so skipping Differenze on
            // an error loses no change.
            prima = Vista();
            // The line is trimmed and non-empty here, so the split always yields at least one
            // word: "press  ManageGame.Play" gives two words.
            string errore = Esegui(riga.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            if (errore != null)
            {
                Console.WriteLine("  " + errore);
                continue;
            }
            Differenze(prima);
        }
    }

    /// <summary>
    /// Returns null on success or a message for the player; look prints the whole snapshot and runs
    /// no frame, so the diff after it is normally empty.
    /// </summary>
    static string Esegui(string[] parole)
    {
        switch (parole[0])
        {
            case "look":
                if (parole.Length != 1)
                {
                    return "look takes nothing";
                }
                foreach (KeyValuePair<string, string> voce in Vista())
                {
                    Console.WriteLine("  " + voce.Key + ": " + voce.Value);
                }
                return null;
            case "frames":
                int n;
                if (parole.Length != 2 || !int.TryParse(parole[1], out n))
                {
                    return "frames takes a number";
                }
                // A count of zero or below runs no frame and still succeeds.
                for (int i = 0; i < n; i++)
                {
                    Host.Frame(frame);
                }
                return null;
            case "press":
                return parole.Length < 2 ? "press takes a method" : Premi(parole);
            case "contact":
                return parole.Length != 4 ? "contact takes a message and two objects" : Contatto(parole[1], parole[2], parole[3]);
            default:
                return "unknown command: " + parole[0] + " (press, contact, frames, look)";
        }
    }

    /// <summary>
    /// A button press: the public method of a scene script, as Class.Method or Method, with its
    /// int argument where it takes one.
    /// </summary>
    static string Premi(string[] parole)
    {
        // "ManageGame.Play" gives metodo "Play" and restricts the search to a type named
        // ManageGame; a bare "Play" accepts any type.
        string[] nome = parole[1].Split('.');
        string metodo = nome[nome.Length - 1];
        // The first behaviour in Host.Behaviours order that has a matching public instance method
        // wins, and later matches are ignored; a type with several overloads of that name makes
        // GetMethod throw AmbiguousMatchException.
        foreach (MonoBehaviour b in Host.Behaviours())
        {
            MethodInfo m = b.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public);
            if (m == null || (nome.Length > 1 && b.GetType().Name != nome[0]))
            {
                continue;
            }
            // Only the first parameter is filled from the command, parsed as an int; "press
            // SetLevel" on a one-parameter method fails here before any frame runs.
            object[] argomenti = new object[m.GetParameters().Length];
            if (argomenti.Length > 0)
            {
                int valore;
                if (parole.Length < 3 || !int.TryParse(parole[2], out valore))
                {
                    return parole[1] + " takes a number";
                }
                argomenti[0] = valore;
            }
            // The call is not made now but handed to Host.Frame, so it happens inside the frame
            // that this command runs.
            Host.Frame(frame, () => m.Invoke(b, argomenti));
            return null;
        }
        return "no button calls " + parole[1];
    }

    static string Contatto(string messaggio, string nomeA, string nomeB)
    {
        if (messaggio != "OnCollisionEnter" && messaggio != "OnTriggerEnter" && messaggio != "OnTriggerExit")
        {
            return "contact is OnCollisionEnter, OnTriggerEnter or OnTriggerExit";
        }
        // Both names are resolved before the frame is queued, so a missing object is reported and
        // nothing runs.
        GameObject a = Cerca(nomeA);
        GameObject b = Cerca(nomeB);
        if (a == null || b == null)
        {
            return "no object " + (a == null ? nomeA : nomeB);
        }
        Host.Frame(frame, () => Tocca(messaggio, a, b));
        return null;
    }

    /// <summary>
    /// A contact as Unity reports it: both objects are told, each with the other.
    /// </summary>
    public static void Tocca(string messaggio, GameObject a, GameObject b)
    {
        // a is told first, then b, and each receives a value built around the other object.
        a.SendMessage(messaggio, Urto(messaggio, b));
        b.SendMessage(messaggio, Urto(messaggio, a));
    }

    static object Urto(string messaggio, GameObject altro)
    {
        if (messaggio == "OnCollisionEnter")
        {
            return new Collision { gameObject = altro };
        }
        // For the trigger messages, the other object's Collider is passed; when it has none, one
        // is added, and the added Collider stays for later contacts.
        return altro.GetComponent<Collider>() ?? altro.AddComponent<Collider>();
    }

    public static GameObject Cerca(string nome)
    {
        // A name match is tried first, so an object whose name equals a tag is chosen over the
        // tagged object.
        return GameObject.Find(nome) ?? GameObject.FindGameObjectWithTag(nome);
    }

    /// <summary>
    /// What the player sees: panels, texts, the things in the world and the saved counts.
    /// </summary>
    static Dictionary<string, string> Vista()
    {
        // Hidden panels and empty texts get no key at all rather than a value, and Differenze
        // depends on this to report them as hidden or gone.
        Dictionary<string, string> vista = new Dictionary<string, string>();
        foreach (GameObject visibile in scena.visibili)
        {
            if (visibile.activeInHierarchy)
            {
                vista[Percorso(visibile.transform)] = "shown";
            }
        }
        foreach (MonoBehaviour b in Host.Behaviours())
        {
            Text testo = b as Text;
            // A text set to "" drops out of the snapshot, so Differenze reports it as gone rather
            // than as changed.
            if (testo != null && testo.gameObject.activeInHierarchy && testo.text.Length > 0)
            {
                vista["text " + Percorso(testo.transform)] = "\"" + testo.text + "\"";
            }
        }
        // Clones in the world, counted by name; the trail, the rings and the looping effect are left out.
        foreach (string tag in new[] { "Untagged", "Particles", "Livelli", "Sfondo", "Portale", "Baule", "PivotClone" })
        {
            foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
            {
                // Only root-level clones count, so a clone parented under another object is not
                // listed.
                if (go.transform.parent == null && go.name.EndsWith("(Clone)") && !go.name.StartsWith("Scia") && !go.name.StartsWith("Cerchio") && !go.name.StartsWith("Effetto"))
                {
                    string conta;
                    // The count is kept as a string and parsed back: two "Livello1(Clone)" objects
                    // give "1", then "2".
                    vista["object " + go.name] = vista.TryGetValue("object " + go.name, out conta) ? (int.Parse(conta) + 1).ToString() : "1";
                }
            }
        }
        int palline = 0;
        foreach (string tag in new[] { "Pallina", "Pallina1", "PallinaClone" })
        {
            palline += GameObject.FindGameObjectsWithTag(tag).Length;
        }
        vista["balls"] = palline.ToString();
        GameObject pallina = null;
        // The online gameplay panel is checked first, so when both panels are active the online
        // ball is read; with neither active, "ball z" is missing and shows as gone.
        if (ManageGame.manageGame.gameplayOnline.activeInHierarchy)
        {
            pallina = GameObject.FindGameObjectWithTag("Pallina1");
        }
        else if (ManageGame.manageGame.gamePlay.activeInHierarchy)
        {
            pallina = GameObject.FindGameObjectWithTag("Pallina");
        }
        if (pallina != null)
        {
            // Rounded to one decimal with the invariant culture, so 25.04 and 25.01 both give
            // "25.0" and a move that small prints nothing.
            vista["ball z"] = pallina.transform.position.z.ToString("F1", CultureInfo.InvariantCulture);
        }
        Transform scudo = ManageGame.manageGame.scudo;
        vista["shield"] = scudo != null && scudo.gameObject.activeInHierarchy ? "on" : "off";
        Salvataggio c = Salvataggio.control;
        vista["coins"] = c.monete.ToString();
        vista["score"] = ManageScore.manageScore.score.ToString();
        vista["online score"] = ManageScoreOnline.manageScoreOnline.score.ToString();
        vista["trophies"] = c.trophies.ToString();
        vista["stars"] = c.starsOnline.ToString();
        // Nine values in slot order, separated by spaces, read with the key's legend: "2 1 0 0 0 0
        // 0 0 0" means the first skin is equipped and the second is owned.
        vista["skins (1 owned, 2 equipped)"] = string.Join(" ", c.pallinaPrima, c.pallinaSeconda, c.pallinaTerza, c.pallinaQuarta, c.pallinaQuinta, c.pallinaSesta, c.pallinaSettima, c.pallinaOttava, c.pallinaNona);
        vista["backgrounds"] = string.Join(" ", c.sfondoPrimo, c.sfondoSecondo, c.sfondoTerzo);
        return vista;
    }

    /// <summary>
    /// The root's name is left out: Check3 under Shop under Canvas gives "Shop/Check3", and an
    /// object at the root gives its own name.
    /// </summary>
    static string Percorso(Transform t)
    {
        Transform padre = t.parent;
        return padre == null || padre.parent == null ? t.name : Percorso(padre) + "/" + t.name;
    }

    /// <summary>
    /// Three passes run in order: all hidden panels, then all gone entries, then new and changed
    /// entries in the order of the new snapshot.
    /// </summary>
    static void Differenze(Dictionary<string, string> prima)
    {
        Dictionary<string, string> dopo = Vista();
        List<string> nascosti = new List<string>();
        foreach (KeyValuePair<string, string> voce in prima)
        {
            if (!dopo.ContainsKey(voce.Key) && voce.Value == "shown")
            {
                // The path is stored with a trailing slash, so hiding "Shop" covers "text
                // Shop/ShopText" but not a panel named "ShopText".
                nascosti.Add(voce.Key + "/");
                Console.WriteLine("  " + voce.Key + ": hidden");
            }
        }
        foreach (KeyValuePair<string, string> voce in prima)
        {
            // The texts of a panel that is hidden go with it.
            if (!dopo.ContainsKey(voce.Key) && voce.Value != "shown" && !nascosti.Exists(p => voce.Key.StartsWith("text " + p)))
            {
                Console.WriteLine("  " + voce.Key + ": gone");
            }
        }
        // Panels that appear print as "shown" here, and changed values print as old -> new, for
        // example "coins: 10 -> 12".
        foreach (KeyValuePair<string, string> voce in dopo)
        {
            string vecchio;
            if (!prima.TryGetValue(voce.Key, out vecchio))
            {
                Console.WriteLine("  " + voce.Key + ": " + voce.Value);
            }
            else if (vecchio != voce.Value)
            {
                Console.WriteLine("  " + voce.Key + ": " + vecchio + " -> " + voce.Value);
            }
        }
    }
}
