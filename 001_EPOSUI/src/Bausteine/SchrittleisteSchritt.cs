namespace EPOS.UI.Bausteine;

/// <summary>Ein Schritt der Wochengarten-Schrittleiste.</summary>
public sealed record SchrittleisteSchritt(
    int Nummer, string Titel, string Kurztitel, string Unterzeile,
    SchrittZustand Zustand, int Fehler = 0);

/// <summary>Der Stand eines Schritts der Schrittleiste.</summary>
public enum SchrittZustand
{
    /// <summary>Der Schritt steht noch aus.</summary>
    Offen,

    /// <summary>Der Schritt ist erledigt.</summary>
    Ok,

    /// <summary>Der Schritt wird gerade bearbeitet.</summary>
    Aktiv,

    /// <summary>Andere Schreibweise von <see cref="Ok"/>.</summary>
    Erledigt = Ok,
}
