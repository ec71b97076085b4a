using WindowsFormsApplication1;

namespace WindowsFormsApplication1;

/// Eine vorhandene Benutzerzone: Kennung, Nummer und Name.
public sealed record Profileintrag(long Id, string Nummer, string Name);

/// Der Befund einer Profilpruefung: unplausibel oder nicht, samt Grund.
public sealed record Profilbefund(bool Unplausibel, string Grund)
{
    /// <summary>
    /// Shared instance for the plausible case with an empty reason.
    /// </summary>
    public static readonly Profilbefund Plausibel = new(false, "");
}

/// Ein Profilvorschlag: das vorgeschlagene Profil, ob es eindeutig ist, und das Stichwort, das es traf.
public sealed record Profilvorschlag(Profileintrag Profil, bool Eindeutig, string Stichwort);

/// Nutzungsgruppe: Stufe, Schluessel, Name, Treffername und Eindeutigkeit.
public sealed record Nutzungsgruppe(Nutzungsstufe Stufe, string Schluessel, string Name,
    string Treffername, bool Eindeutig);
