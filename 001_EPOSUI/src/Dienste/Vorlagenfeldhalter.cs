namespace EPOS.UI.Dienste;

/// <summary>
/// Ein Feld der Berichtsvorlage, wie die Oberfläche es zeigt: Schlüssel, Art, Kontext,
/// Beschreibung, Beispiel und wie es in Word und Excel steht.
/// </summary>
public sealed record Vorlagenfeldanzeige
{
    /// <summary>Der Schlüssel, der in der Vorlage zwischen {{ und }} steht.</summary>
    public required string Schluessel { get; init; }

    /// <summary>Die Art im Wortlaut der Oberfläche (Text, Zahl, Bild, …).</summary>
    public string Art { get; init; } = "";

    /// <summary>Die Art als fester Name: Text, Zahl, Datum, Bild, Schalter, Tabelle, Liste, …</summary>
    public string ArtKennung { get; init; } = "";

    /// <summary>Wo das Feld gilt (Bericht, Stand, Gebäude, …) im Wortlaut der Oberfläche.</summary>
    public string Kontext { get; init; } = "";

    /// <summary>Der Block, in dem das Feld stehen muss ("stand", "gebaeude"); leer, wenn überall.</summary>
    public string Block { get; init; } = "";

    public string Beschreibung { get; init; } = "";

    /// <summary>Die erste Zeile der Beschreibung, für den Tooltip.</summary>
    public string Kurzbeschreibung { get; init; } = "";

    /// <summary>Ein Beispielwert mit Einheit; leer ohne.</summary>
    public string BeispielMitEinheit { get; init; } = "";
    public string Einheit { get; init; } = "";

    /// <summary>Was die Vorlage zeigt, wenn der Wert fehlt; leer: das Feld bleibt leer.</summary>
    public string Leerwert { get; init; } = "";

    /// <summary>Wie das Feld in der Excel-Vorlage heißt; leer, wenn es dort nicht vorkommt.</summary>
    public string Excel { get; init; } = "";

    /// <summary>Gibt es das Feld nur in der Excel-Vorlage?</summary>
    public bool NurExcel { get; init; }
}

/// <summary>
/// Hält die Felder der Berichtsvorlage für die Marken der Oberfläche und den Weg, den
/// Vorlagenbaukasten zu speichern. Der Wirt setzt beides beim Start aus dem Vorlagenfeldkatalog.
/// </summary>
public static class Vorlagenfeldhalter
{
    private static IReadOnlyList<Vorlagenfeldanzeige> _alle = Array.Empty<Vorlagenfeldanzeige>();
    private static Dictionary<string, Vorlagenfeldanzeige> _nachSchluessel = new(StringComparer.Ordinal);

    /// <summary>Alle Felder in der Reihenfolge des Katalogs.</summary>
    public static IReadOnlyList<Vorlagenfeldanzeige> Alle => _alle;

    /// <summary>Speichert den Vorlagenbaukasten und meldet den Ausgang; <c>null</c>, wenn es keinen Weg gibt.</summary>
    public static Func<Task<string>>? Baukasten { get; private set; }

    /// <summary>
    /// Setzt die Felder; gibt es einen Schlüssel zweimal, gilt der erste. Felder ohne Schlüssel
    /// fallen weg.
    /// </summary>
    public static void Setzen(IEnumerable<Vorlagenfeldanzeige> felder, Func<Task<string>>? baukasten = null)
    {
        var liste = new List<Vorlagenfeldanzeige>();
        var index = new Dictionary<string, Vorlagenfeldanzeige>(StringComparer.Ordinal);
        foreach (var feld in felder ?? Array.Empty<Vorlagenfeldanzeige>())
        {
            if (feld == null || string.IsNullOrWhiteSpace(feld.Schluessel)) continue;
            if (index.TryAdd(feld.Schluessel, feld)) liste.Add(feld);
        }
        _nachSchluessel = index;
        _alle = liste;
        Baukasten = baukasten;
    }

    /// <summary>Das Feld zum Schlüssel (ohne die Klammern, Leerraum außen zählt nicht); <c>null</c>, wenn es keines gibt.</summary>
    public static Vorlagenfeldanzeige? Finde(string? schluessel)
    {
        if (string.IsNullOrWhiteSpace(schluessel)) return null;
        var s = schluessel.Trim();
        if (s.StartsWith("{{", StringComparison.Ordinal) && s.EndsWith("}}", StringComparison.Ordinal) && s.Length > 4)
            s = s[2..^2].Trim();
        return _nachSchluessel.TryGetValue(s, out var feld) ? feld : null;
    }
}
