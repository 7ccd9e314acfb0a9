using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds the scene through the start's own code, with settings in a fresh file and the log captured.</summary>
public abstract class Sahnede : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "av-test-" + Guid.NewGuid() + ".prefs");
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter konsol = Console.Out;
    protected Sahne sahne;

    protected Sahnede()
    {
        Console.SetOut(log);
        sahne = new Sahne(log, prefs);
    }

    public void Dispose()
    {
        Console.SetOut(konsol);
        File.Delete(prefs);
    }

    protected void Komut(params string[] satirlar)
    {
        foreach (var s in satirlar) sahne.Komut(s);
    }

    /// <summary>Runs up to n frames until the condition holds; whether it did.</summary>
    protected bool Ilk(int n, System.Func<bool> kosul)
    {
        for (int f = 0; f < n; f++)
        {
            sahne.Kare();
            if (kosul()) return true;
        }
        return false;
    }

    protected static GameObject Av(int i) => GameObject.Find("av" + i);

    static FieldInfo Alani(GameObject go, string ad) =>
        go.GetComponent<MonoBehaviour>().GetType().GetField(ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    protected static object Alan(GameObject go, string ad) => Alani(go, ad).GetValue(go.GetComponent<MonoBehaviour>());

    /// <summary>Sets a field of animal i's script.</summary>
    protected static void Ata(int i, string ad, object deger) => Alani(Av(i), ad).SetValue(Av(i).GetComponent<MonoBehaviour>(), deger);

    /// <summary>Lets animal i steer at once: moving (mode 2) with its turn lock (bk) free.</summary>
    protected static void Serbest(int i)
    {
        Ata(i, "bk", false);
        Ata(i, "mode", 2);
    }

    protected static bool Kus(int i) => i >= 10;

    /// <summary>Puts animal i at (x,z), on the ground or, for a bird, 8 above it, facing yaw.</summary>
    protected static void Koy(int i, float x, float z, float yaw)
    {
        Av(i).transform.position = new Vector3(x, Ana.TerH(x, z) + (Kus(i) ? 8f : 0f), z);
        Av(i).transform.rotation = Quaternion.Euler(0, yaw, 0);
    }

    /// <summary>Sends every animal but i to the far corner, out of the hunter's way.</summary>
    protected static void DigerleriUzak(int i)
    {
        for (int j = 0; j < Sahne.Hayvanlar.Length; j++)
            if (j != i) Koy(j, -85f, 85f, 0f);
    }

    /// <summary>Sends every animal to the far corner and waits until no strike is on the hunter.</summary>
    protected void SaldiriBitsin()
    {
        DigerleriUzak(-1);
        Assert.True(Ilk(300, () => !Ana.saldiri_var_b));
    }

    protected static bool Parkta(int i) => Av(i).transform.position.y == 1234567f && !Av(i).GetComponentInChildren<Collider>().enabled;
}
