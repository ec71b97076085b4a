namespace EPOS.UI.Bausteine;

/// <summary>Ein Schritt der Wochengarten-Schrittleiste.</summary>
public sealed record SchrittleisteSchritt(
    int Nummer, string Titel, string Kurztitel, string Unterzeile,
    SchrittZustand Zustand, int Fehler = 0);
