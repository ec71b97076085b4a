using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Tagesarten der Stundenwerte eines Raumnutzungsprofils.</summary>
public enum RaumnutzungTagesart
{
    Werktag,
    Frei
}

/// <summary>Die Einheit der Außenluft eines Profils: Luftwechsel (1/h) oder je Fläche (m³/(h·m²)).</summary>
public enum RaumnutzungLuftEinheit
{
    Luftwechsel,
    JeFlaeche
}

/// <summary>Wie eine Größe eines Profils ihr Bild angibt.</summary>
public enum RaumnutzungBildweg
{
    /// <summary>Nur aus den Kennwerten (kein eigenes Bild).</summary>
    Kennwerte,
    /// <summary>Je Zeile (Tag, Nacht, Wochenende, Ferien) ein Wert.</summary>
    Zeilenbild,
    /// <summary>24 Stundenwerte je Tagesart.</summary>
    Stundenprofil
}

/// <summary>
/// Eine Zeile des Zeilenbilds einer Größe: die Zeile (Kennung wie <c>TAG</c>), der Wert oder „aus“,
/// in der Nachtzeile das Stundenfenster und bei der Lüftung der Außenabstand in K.
/// </summary>
public sealed record RaumnutzungZeilenbildDaten
{
    public KonditionierungGroesse Groesse { get; init; }
    public string Zeile { get; init; } = "";
    public double? Wert { get; init; }
    public bool Aus { get; init; }
    public int? Von { get; init; }
    public int? Bis { get; init; }
    public double? DeltaT { get; init; }
}

/// <summary>Die 24 Stundenwerte einer Größe an einer Tagesart; NaN heißt „aus“.</summary>
public sealed record RaumnutzungStundenDaten(KonditionierungGroesse Groesse, RaumnutzungTagesart Tagesart, double[] Werte);

/// <summary>
/// Die Grenzen, in denen ein Bild einer Größe Werte annimmt: Unter- und Obergrenze (leer = offen),
/// ob „aus“ erlaubt ist, und die Einheit.
/// </summary>
public sealed record RaumnutzungBildgrenzen(double? Min, double? Max, bool MitAus, string Einheit)
{
    /// <summary>
    /// Die offenen Grenzen einer Größe: Sollwerte in °C ohne Grenzen und mit „aus“, die Lüftung ab
    /// 0 in 1/h, die Anteile der Personen und Geräte von 0 bis 1.
    /// </summary>
    public static RaumnutzungBildgrenzen Offen(KonditionierungGroesse g) => g switch
    {
        KonditionierungGroesse.Heizen or KonditionierungGroesse.Kuehlen => new(null, null, true, "°C"),
        KonditionierungGroesse.Lueftung => new(0, null, false, "1/h"),
        KonditionierungGroesse.Personen or KonditionierungGroesse.Geraete => new(0, 1, false, ""),
        _ => new(null, null, false, ""),
    };
}

/// <summary>
/// Die Vorschau des Bilds einer Größe: ob eine Woche belegt ist, ihre 168 Stundenwerte, der
/// Jahresteppich, ein Hinweis und der Bezug der Werte.
/// </summary>
public sealed class RaumnutzungBildvorschau
{
    public bool Belegt { get; init; }
    public double[] Woche { get; init; } = new double[168];
    public Zeichenmodell? Teppich { get; init; }
    public string Hinweis { get; init; } = "";
    public string Bezug { get; init; } = "";
}

/// <summary>
/// Der Weg des Bildeditors zum Rufer: die Texte, die Grenzen je Größe, die Vorschau und die
/// Vorschläge beim Wechsel auf ein Zeilen- oder Stundenbild. Ohne Weg ist der Editor nur lesbar.
/// </summary>
public sealed class RaumnutzungBildWeg
{
    public RaumnutzungBildTexte? Texte { get; init; }
    public Func<KonditionierungGroesse, RaumnutzungBildgrenzen> GrenzenVon { get; init; } = RaumnutzungBildgrenzen.Offen;
    public Func<RaumnutzungProfilDaten, KonditionierungGroesse, RaumnutzungBildvorschau>? Vorschau { get; init; }
    public Func<RaumnutzungProfilDaten, KonditionierungGroesse, IReadOnlyList<RaumnutzungStundenDaten>>? Stundenvorschlag { get; init; }
    public Func<RaumnutzungProfilDaten, KonditionierungGroesse, IReadOnlyList<RaumnutzungZeilenbildDaten>>? Zeilenbildvorschlag { get; init; }
}
