using System;

namespace WindowsFormsApplication1;

/// <summary>Ein Zapfprofil einer Zone ließ sich nicht speichern.</summary>
internal sealed class ZapfprofilSpeicherException : Exception
{
    /// <summary>
    /// The message is built from the same sentence that Satz returns, so text and sentence agree.
    /// </summary>
    internal ZapfprofilSpeicherException(ZapfSpeicherfehler fehler, string? zone, ZapfSatz grund)
        : base(ZapfSatz.Neu("SPEICHER_NICHT_GESPEICHERT", new object[] { grund }).Klartext)
    {
        Fehler = fehler;
        // A missing zone is stored as an empty string, so Zone is never null.
        Zone = zone ?? "";
        Grund = grund;
    }

    /// <summary>Die Art des Fehlers.</summary>
    internal ZapfSpeicherfehler Fehler { get; }

    /// <summary>Die betroffene Zone; leer, wo keine genannt ist.</summary>
    internal string Zone { get; }

    /// <summary>Der Grund, aus dem nicht gespeichert wurde.</summary>
    internal ZapfSatz Grund { get; }

    /// <summary>Die Meldung als Satz.</summary>
    internal ZapfSatz Satz => ZapfSatz.Neu("SPEICHER_NICHT_GESPEICHERT", new object[] { Grund });
}
