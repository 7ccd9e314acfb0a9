using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds the scene through the start's own code, with settings in a fresh file.</summary>
public abstract class Sahnede : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "av-test-" + Guid.NewGuid() + ".prefs");
    protected readonly StringWriter cikti = new StringWriter();
    protected Sahne sahne;

    protected Sahnede() { sahne = new Sahne(cikti, prefs); }

    protected void Komut(params string[] satirlar)
    {
        foreach (var s in satirlar) sahne.Komut(s);
    }

    public void Dispose() => File.Delete(prefs);
}
