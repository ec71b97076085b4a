namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Ein Schritt der Planbearbeitung im Gebäudeimport (Zonenplan und Profilzuordnung). Die
/// <see cref="Art"/> sagt, was geschieht (etwa ANLEGEN, LOESCHEN, ZUORDNEN, UMBENENNEN, NUTZUNG,
/// GESCHOSS, REST, HAKEN, PROFIL, PROJEKTDATEI); die übrigen Angaben gelten je nach Art, die
/// anderen bleiben leer. Die Schritte werden in ihrer Reihenfolge auf den gelesenen Stand
/// gespielt.
/// </summary>
public sealed class GebaeudePlanschritt
{
    public GebaeudePlanschritt(string art, IReadOnlyList<string>? raeume = null, string? zone = null,
        IReadOnlyList<string>? zielzonen = null, string? name = null, string? nutzung = null,
        string? geschoss = null, string? regel = null, bool beheizt = false, string? zonierung = null,
        bool merken = false)
    {
        Art = art ?? "";
        Raeume = raeume;
        Zone = zone;
        Zielzonen = zielzonen;
        Name = name;
        Nutzung = nutzung;
        Geschoss = geschoss;
        Regel = regel;
        Beheizt = beheizt;
        Zonierung = zonierung;
        Merken = merken;
    }

    /// <summary>Die Art des Schritts.</summary>
    public string Art { get; }
    /// <summary>Die Kennungen der betroffenen Räume.</summary>
    public IReadOnlyList<string>? Raeume { get; }
    /// <summary>Der Schlüssel der Zone, auf die der Schritt wirkt (Ziel einer Zuordnung).</summary>
    public string? Zone { get; }
    /// <summary>Die Schlüssel mehrerer Zonen (etwa beim Löschen).</summary>
    public IReadOnlyList<string>? Zielzonen { get; }
    /// <summary>Der Name einer neuen oder umbenannten Zone.</summary>
    public string? Name { get; }
    /// <summary>Die Nutzung bzw. das Raumnutzungsprofil.</summary>
    public string? Nutzung { get; }
    /// <summary>Der Schlüssel des Geschosses, nach dem eine Zone geteilt wird.</summary>
    public string? Geschoss { get; }
    /// <summary>Der Schlüssel der Zonierungsregel, nach der der Rest gebildet wird.</summary>
    public string? Regel { get; }
    /// <summary>Der Heizungshaken der Räume (Art HAKEN).</summary>
    public bool Beheizt { get; }
    /// <summary>Die gewählte Zonierung der Projektdatei (Art PROJEKTDATEI).</summary>
    public string? Zonierung { get; }
    /// <summary>Die Zuordnung als Vorschlag für spätere Importe merken.</summary>
    public bool Merken { get; }
}
