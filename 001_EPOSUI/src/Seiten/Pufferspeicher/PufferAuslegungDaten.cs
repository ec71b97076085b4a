/*
 * Holds the data for the buffer storage wizard. Two string-constant classes name the wizard steps
 * and the lock profiles. A mutable input class collects what the user entered, and a null field
 * there means "not entered". Small records carry provenance, quick-start templates, time series
 * and choice-list entries. The start-data class bundles all of these with project and buffer
 * identity, and a provenance lookup reads its Herkunft list.
 */
namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>
/// Schritte des Pufferspeicher-Assistenten.
/// </summary>
public static class PufferAuslegungSchritt
{
    public const string Anlage = "ANLAGE";
    public const string Bedarf = "BEDARF";
    public const string Kriterien = "KRITERIEN";
    public const string Ergebnis = "ERGEBNIS";
    /// <summary>
    /// The list holds the four step keys in the order Anlage, Bedarf, Kriterien, Ergebnis, so
    /// adding a step needs both a constant and an entry here.
    /// </summary>
    public static readonly IReadOnlyList<string> Alle = [Anlage, Bedarf, Kriterien, Ergebnis];
}

/// <summary>
/// Auswahl des Sperr- und Kreisprofils.
/// </summary>
public static class PufferSperrprofilWert
{
    public const string Keine = "KEINE";
    public const string ZweiMalZwei = "ZWEI_MAL_ZWEI";
    public const string DreiMalZwei = "DREI_MAL_ZWEI";
    public const string Eigen = "EIGEN";
    /// <summary>
    /// Keine is also the initial value of PufferAuslegungEingabeDaten.Sperrprofil, so a fresh input
    /// starts with this profile selected.
    /// </summary>
    public static readonly IReadOnlyList<string> Alle = [Keine, ZweiMalZwei, DreiMalZwei, Eigen];
}

/// <summary>
/// Eingabe des Assistenten. Nullable heißt "nicht eingetragen".
/// </summary>
public sealed class PufferAuslegungEingabeDaten
{
    /// <summary>
    /// Vorlage starts as "WP_MONO", while the other string fields (Uebergabeart, ZirkulationWeg,
    /// Anzeigestufe) start empty rather than null.
    /// </summary>
    public string Vorlage { get; set; } = "WP_MONO";
    public string Uebergabeart { get; set; } = "";
    public bool KlasseHeizung { get; set; }
    public bool KlasseBrauchwasser { get; set; }
    public bool KlasseProzess { get; set; }
    public bool WpGeregelt { get; set; }
    public bool ZweiterzeugerFrei { get; set; }
    /// <summary>
    /// Being nullable lets an unset value stay apart from an entered zero: HeizgrenzeC = null means
    /// nothing was entered, while 0.0 is a real input.
    /// </summary>
    public double? HeizgrenzeC { get; set; }
    public double? AuslegungsheizlastKw { get; set; }
    public double? AnlagenvolumenL { get; set; }
    /// <summary>
    /// Ein- und Ausschaltschwelle in Prozent der Kapazität; leer gelten die des Puffers, ohne sie
    /// die der Parameterdatei.
    /// </summary>
    public double? SchwelleEinProzent { get; set; }
    public double? SchwelleAusProzent { get; set; }
    public string Sperrprofil { get; set; } = PufferSperrprofilWert.Keine;
    public double? SperrbeginnH { get; set; }
    public double? SperrdauerH { get; set; }
    public bool SperrzeitExpertenweg { get; set; }
    public double? MindestlaufzeitMin { get; set; }
    public double? MindestleistungKw { get; set; }
    public double? StartzielJeTag { get; set; }
    public double? DeckungszielProzent { get; set; }
    public double? DeltaTBK { get; set; }
    public double? TPufferObenC { get; set; }
    public double? Wohneinheiten { get; set; }
    public string ZirkulationWeg { get; set; } = "";
    public double? ProzessErzeugerleistungKw { get; set; }
    /// <summary>
    /// The ordinal comparer makes key lookup case-sensitive, so "A" and "a" count as two different
    /// criteria.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, bool> Kriterien { get; set; } = new(StringComparer.Ordinal);
    public string Anzeigestufe { get; set; } = "";

    /// <summary>
    /// MemberwiseClone copies every field shallowly. The strings are immutable and the bools and
    /// nullable doubles are values, so only the Kriterien dictionary would be shared. Rebuilding it
    /// lets the copy and the original change criteria independently.
    /// </summary>
    public PufferAuslegungEingabeDaten Kopie()
    {
        PufferAuslegungEingabeDaten ziel = (PufferAuslegungEingabeDaten)MemberwiseClone();
        // The comparer is passed again explicitly, so the copy matches keys the same way as the
        // source.
        ziel.Kriterien = new Dictionary<string, bool>(Kriterien, StringComparer.Ordinal);
        return ziel;
    }
}

/// <summary>
/// Herkunft einer Zahl: Feld, Quelle, Marke und erläuternder Text.
/// </summary>
public sealed record PufferHerkunftDaten(string Feld, string Quelle, string Marke, string Text)
{
}

/// <summary>
/// Ein Schnellstart, der die Auswahlkarten des Assistenten speist.
/// </summary>
public sealed record PufferVorlageDaten(
    string Schluessel,
    string Titel,
    string Untertitel,
    string Beschreibung,
    IReadOnlyDictionary<string, bool> Kriterien,
    string Faustwert)
{
}

/// <summary>
/// Eine Zeitreihe für den Auslegungspunkt: Spitzenleistung und Jahresarbeit des Kanals.
/// </summary>
public sealed record PufferReiheDaten(string Kanal, double SpitzeKw, double JahrKwh)
{
}

/// <summary>
/// Ein Eintrag einer Auswahlliste des Startaufrufs, etwa für Übergabeart und Zirkulation.
/// Wert ist der Merkmalswert, Text der Anzeigetext.
/// </summary>
public sealed record PufferWahlDaten(string Wert, string Text)
{
}

/// <summary>
/// Startdaten des Assistenten für einen Puffer im Projekt, samt bereits gefundenem Ergebnis
/// und Probelauf.
/// </summary>
public sealed class PufferAuslegungStartDaten
{
    public int IdProjekt { get; set; }
    public string Projektname { get; set; } = "";
    public int? IdPuffer { get; set; }
    public string PufferBezeichner { get; set; } = "";
    public int? IdStamm { get; set; }
    public string Einstieg { get; set; } = "";
    public string Katalogherkunft { get; set; } = "";
    public string Fehler { get; set; } = "";
    public double? KaelteVolumenL { get; set; }
    public string KaelteZustand { get; set; } = "";
    public IReadOnlyList<string> Kaeltezeilen { get; set; } = [];
    public IReadOnlyList<(double C, double MKg)> KaelteKurve { get; set; } = [];
    public string Klasse { get; set; } = "";
    public string KlasseAnzeige { get; set; } = "";
    public string KlasseAbgeleitet { get; set; } = "";
    /// <summary>
    /// Unlike the neighbouring string properties, KlasseGewaehlt has no initializer and starts as
    /// null.
    /// </summary>
    public string KlasseGewaehlt { get; set; }
    public bool KlasseUebersteuerbar { get; set; } = true;
    public double? HaltetemperaturC { get; set; }
    public double? ZapftemperaturC { get; set; }
    public double? LaderVorlaufC { get; set; }
    public double? LaderLeistungKw { get; set; }
    public IReadOnlyList<string> Lader { get; set; } = [];
    public IReadOnlyList<PufferLadersatzDaten> Ladersatzzeilen { get; set; } = [];
    public IReadOnlyList<string> Ladersaetze { get; set; } = [];
    public bool Solarladung { get; set; }
    public double SolarKollektorflaecheM2 { get; set; }
    /// <summary>
    /// Starts as a fresh default input, so Eingabe is non-null even before anything is assigned.
    /// </summary>
    public PufferAuslegungEingabeDaten Eingabe { get; set; } = new();
    public IReadOnlyList<PufferHerkunftDaten> Herkunft { get; set; } = [];
    public PufferKaelteDaten? Kaelte { get; set; }
    public bool NutzungsprofilVorgabe { get; set; }
    public string Nutzungsprofil { get; set; } = "";
    public string NutzungsprofilHerkunft { get; set; } = "";
    public bool IstWaermepumpe { get; set; }
    public bool AufheizVorlageAn { get; set; }
    public double? AufheizleistungKw { get; set; }
    public double? AufheizdauerH { get; set; }
    public double VorlaufC { get; set; }
    public double RuecklaufC { get; set; }
    public double SchwelleEin { get; set; }
    public double SchwelleAus { get; set; }
    public bool ZapfVorhanden { get; set; }
    public double? ZapfDmaxKwh { get; set; }
    public double? ZapfPersonen { get; set; }
    public double? ZapfTagesbedarfL { get; set; }
    public IReadOnlyList<PufferVorlageDaten> Vorlagen { get; set; } = [];
    public IReadOnlyList<PufferWahlDaten> Uebergabearten { get; set; } = [];
    public IReadOnlyList<PufferWahlDaten> Zirkulationswege { get; set; } = [];
    public string ZapfTopologie { get; set; } = "";
    public IReadOnlyList<PufferReiheDaten> Reihen { get; set; } = [];
    public string ReihenFehler { get; set; } = "";
    public IReadOnlyList<string> Erzeuger { get; set; } = [];
    public string BezeichnerMuster { get; set; } = "";
    public bool Gespeichert { get; set; }
    /// <summary>
    /// Ergebnis and Probelauf are null when the start data carry no earlier result or trial run.
    /// </summary>
    public PufferAuslegungErgebnisDaten? Ergebnis { get; set; }
    public PufferProbelaufDaten? Probelauf { get; set; }

    /// <summary>
    /// Scans the whole Herkunft list without stopping early, so with duplicate Feld values the last
    /// match wins. For example, entries (A,x), (B,y), (A,z) looked up with "A" return (A,z). The
    /// method returns null for an empty list or when nothing matches, and the == comparison is
    /// ordinal and case-sensitive.
    /// </summary>
    public PufferHerkunftDaten? HerkunftVon(string feld)
    {
        PufferHerkunftDaten? ergebnis = null;
        foreach (PufferHerkunftDaten daten in Herkunft)
        {
            if (daten.Feld == feld)
            {
                ergebnis = daten;
            }
        }

        return ergebnis;
    }

    /// <summary>
    /// Returns every match in list order, where HerkunftVon returns only the last one. The Herkunft
    /// property is read at call time, but the filtering runs only when the result is enumerated.
    /// With no match the sequence is empty, not null.
    /// </summary>
    public IEnumerable<PufferHerkunftDaten> HerkunftAlle(string feld) =>
        Herkunft.Where(h => h.Feld == feld);
}
