using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on the example's scene, with a save folder of its own.
/// </summary>
public abstract class Partita : IDisposable
{
    protected readonly string cartella;

    protected Partita()
    {
        cartella = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", cartella);
        PhotonNetwork.Disconnect();
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        Application.platform = RuntimePlatform.Android;
        AudioListener.volume = 1f;
        UnityEngine.Random.InitState(7);
        Carica();
    }

    protected static ManageGame game { get { return ManageGame.manageGame; } }

    protected static Salvataggio control { get { return Salvataggio.control; } }

    /// <summary>
    /// Loads the scene again, as the app does when it starts.
    /// </summary>
    protected static void Carica()
    {
        Scena.Carica();
        Frames(1);
    }

    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Host.Frame(Program.frame);
        }
    }

    protected static void Contatto(string messaggio, string a, string b)
    {
        Program.Tocca(messaggio, Program.Cerca(a), Program.Cerca(b));
    }

    protected static void Posizione(float x, float y, float z, GameObject go)
    {
        Vector3 p = go.transform.position;
        Assert.True(Math.Abs(p.x - x) < 1e-3 && Math.Abs(p.y - y) < 1e-3 && Math.Abs(p.z - z) < 1e-3, go.name + " at " + p);
    }

    protected static int Quanti(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }

    /// <summary>
    /// From the menu into a match against bots, as a player who waits for nobody.
    /// </summary>
    protected static void Online()
    {
        game.English();
        game.OnlineButton();
        Frames(320);
    }

    protected static string Uscita(Action azione)
    {
        TextWriter prima = Console.Out;
        StringWriter uscita = new StringWriter();
        Console.SetOut(uscita);
        try
        {
            azione();
        }
        finally
        {
            Console.SetOut(prima);
        }
        return uscita.ToString();
    }

    /// <summary>
    /// What the save file holds, read back through Salvataggio.
    /// </summary>
    protected static T Salvato<T>(Func<Salvataggio, T> campo)
    {
        Salvataggio salvataggio = new GameObject("Lettore").AddComponent<Salvataggio>();
        salvataggio.Load();
        return campo(salvataggio);
    }

    public void Dispose()
    {
        Directory.Delete(cartella, true);
    }
}
