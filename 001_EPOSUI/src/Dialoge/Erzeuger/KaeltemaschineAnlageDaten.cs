using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Waermepumpe;
using KiKern;
using SpeicherEngine;
namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Die geltenden Angaben einer Kältemaschine.</summary>
/// <remarks>
/// <para>
/// Wie bei <see cref="WaermepumpenAnlageDaten"/>: Blatt, Neuanlage und Ändern liegen als Kopie
/// im Zugriff; <see cref="IKopplungEingaben"/> erlaubt dieselben allgemeinen Kopplungs-Prüfungen.
/// </para>
/// </remarks>
public sealed class KaeltemaschineAnlageDaten : IKopplungEingaben, IBetriebszeitenSatz
{
    /// <summary>Blattkennung der Rückkühlwerke der Projektkopie.</summary>
    public const int RUECKKUEHLWERK_PROJEKTKOPIE = -1;
    /// <summary>
    /// GleicheEingaben does not compare AnlagenId, StammId or GeraetId, so two sets that differ
    /// only in these ids count as equal.
    /// </summary>
    public int    AnlagenId            { get; set; }
    public int    StammId              { get; set; }
    public int? GeraetId { get; set; }
    /// <summary>
    /// Nullable doubles are compared with ==. Two nulls count as equal, a null never equals a
    /// number, and numbers must match exactly.
    /// </summary>
    public double? KuehlVorlauf { get; set; }
    public double? KuehlHilfsstromanteil { get; set; }
    /// <summary>Träger der Kälteverteilung (Blattkennung); einzeln eingegebene Hilfsanlagen
    /// ohne Träger.</summary>
    public int? KuehlCarrierId { get; set; }
    /// <summary><c>true</c>: die Kälteverteilung zählt auswertungsseitig allein.</summary>
    public bool   KuehlEigenerZaehler  { get; set; }
    public string Bezeichner           { get; set; } = "";
    /// <summary>
    /// New data starts with a count of 1. The property is nullable, so an empty field is stored as
    /// null, and null equals only null when compared.
    /// </summary>
    public int?   Anzahl               { get; set; } = 1;
    /// <summary>
    /// GleicheEingaben does not compare Geraet or Rueckkuehlwerk. Only RueckkuehlwerkWahl counts
    /// toward a difference.
    /// </summary>
    public KaeltemaschineGeraetwerte? Geraet { get; set; }
    /// <summary>
    /// A value of RUECKKUEHLWERK_PROJEKTKOPIE (-1) selects the project copy instead of a catalogue
    /// entry.
    /// </summary>
    public int?   RueckkuehlwerkWahl   { get; set; }
    public RueckkuehlwerkLesung?          Rueckkuehlwerk { get; set; }
    public bool   KopplungAktiv        { get; set; }
    /// <summary>
    /// GleicheKopplung compares this string as it is stored, without trimming or mapping. "" and
    /// "SCHNITTMENGE" therefore count as different even though Fuehrung maps both to the same
    /// choice.
    /// </summary>
    public string KopplungFuehrung     { get; set; } = "";
    public double? KopplungKondVorlaufMax { get; set; }
    public double? KopplungGraedigkeitK { get; set; }
    /// <summary>
    /// The heat target, the demand type and the cooling target are compared through
    /// KopplungszielWahl, not as text. Two values that map to the same choice count as equal, and
    /// so do two unknown texts, which both map to null.
    /// </summary>
    public string KopplungWaermeziel         { get; set; } = "";
    public string KopplungWaermeBedarfsart   { get; set; } = "";
    public string KopplungKaelteziel { get; set; } = "";
    /// <summary>
    /// GleicheEingaben does not compare KopplungTemperaturpaar, KreisprozessR744,
    /// R744HochdruckMaxBar or Zulaessigkeit.
    /// </summary>
    public bool   KopplungTemperaturpaar { get; set; }
    /// <summary>Nur R-744: üb-Prozess; ohne ist die Prozessart wie bei jedem anderen Kältemittel.</summary>
    public bool KreisprozessR744 { get; set; }
    public double? R744HochdruckMaxBar { get; set; }
    public string Zulaessigkeit { get; set; } = "";

    /// <summary>
    /// KopplungGrenzleistungszahl and KopplungHochdruckMaxBar are compared as stored values. A null
    /// field and a field holding the default from KopplungGaben count as different.
    /// </summary>
    public double? KopplungGrenzleistungszahl  { get; set; }
    public double? KopplungHochdruckMaxBar     { get; set; }
    /// <summary>Leistungsgrenze der Wärmerückgewinnung [kW], als Eingabe.</summary>
    public double? KopplungWrgLeistungMaxKw { get; set; }
    /// <summary>Führung von Erzeugerbindung und Wärmeüberschuss.</summary>
    public string KopplungWaermeUeberschuss { get; set; } = "";
    /// <summary>
    /// GleicheEingaben does not compare the system variant or the proposal fields, and
    /// GleicheKopplung does not compare them either.
    /// </summary>
    public string WrgSystemvariante       { get; set; } = "";
    /// <summary>Vorgeschlagene Wärmerückgewinnungs-Kopplung, als Wert.</summary>
    public double? WrgVorschlagWert { get; set; }
    public string WrgVorschlagHerleitung  { get; set; } = "";

    /// <summary>
    /// GleicheSorption does not compare SorptionGeraet or SorptionDirekt.
    /// </summary>
    public string   SorptionGeraet        { get; set; } = "";
    public bool     SorptionDirekt        { get; set; }
    public int?     SorptionWeg           { get; set; }
    /// <summary>
    /// The carrier, flow temperature, limits, release, binding and profile ids are all compared as
    /// exact values in GleicheSorption. A change to any one of them makes the two sets differ.
    /// </summary>
    public int?     SorptionTraegerId     { get; set; }
    public double?  SorptionVorlauf       { get; set; }
    public double?  SorptionLeistungMax   { get; set; }
    public bool     SorptionWaermegefuehrt { get; set; }
    public double?  SorptionFreigabe      { get; set; }
    public int?     SorptionBindung       { get; set; }
    public int?     SorptionAbwaermeProfilId { get; set; }
    public int?     SorptionTemperaturProfilId { get; set; }
    public int?     SorptionPufferId { get; set; }
    /// <summary>
    /// Puffer loaders and sources are compared after sorting, so their order does not matter.
    /// Duplicates still count: [2,2,5] differs from [2,5].
    /// </summary>
    public List<int> SorptionPufferLader { get; set; } = new();
    public List<int> SorptionQuellen { get; set; } = new();
    /// <summary>
    /// GleicheSorption does not compare this list, so it has no effect on whether two sets of
    /// inputs count as different.
    /// </summary>
    public List<int> SorptionQuellenGelesen { get; set; } = new();
    /// <summary>
    /// The cooling sinks are compared through KaeltesenkenStand.Gleich, which takes both sides as
    /// they are, including null.
    /// </summary>
    public KaeltesenkenStand? Kaeltesenken { get; set; }

    /// <summary>Die Sorptionslesung bleibt bewusst unbeachtet.</summary>
    public bool GleicheSorption(KaeltemaschineAnlageDaten b) =>
           SorptionWeg             == b.SorptionWeg
        && SorptionTraegerId       == b.SorptionTraegerId
        && SorptionVorlauf         == b.SorptionVorlauf
        && SorptionLeistungMax     == b.SorptionLeistungMax
        && SorptionWaermegefuehrt  == b.SorptionWaermegefuehrt
        && SorptionFreigabe        == b.SorptionFreigabe
        && SorptionBindung         == b.SorptionBindung
        && SorptionAbwaermeProfilId == b.SorptionAbwaermeProfilId
        && SorptionTemperaturProfilId == b.SorptionTemperaturProfilId
        && SorptionPufferId        == b.SorptionPufferId
        && SorptionQuellen.OrderBy(x => x).SequenceEqual(b.SorptionQuellen.OrderBy(x => x))
        && SorptionPufferLader.OrderBy(x => x).SequenceEqual(b.SorptionPufferLader.OrderBy(x => x));

    /// <summary>
    /// When Betriebszeiten is true, Betriebszeitenmerker compares the blocking and program fields
    /// below. When it is false, those fields are kept but ignored in the comparison.
    /// </summary>
    public bool   Betriebszeiten       { get; set; }
    public bool   Sperrung             { get; set; }
    public int?   SperrzeitVon         { get; set; }
    public int?   SperrzeitBis         { get; set; }
    /// <summary>
    /// Kopie copies each window with its own Kopie, so a copy never shares window rows with the
    /// original. A null list stays null.
    /// </summary>
    public List<SperrfensterZeile>? Sperrfenster { get; set; }
    public string Zeitprogramm         { get; set; } = "";

    /// <summary>Vorlauftemperatur-Massgabe [°C] neben dem Zeitprogramm.</summary>
    public double? VorlaufMax          { get; set; }

    /// <summary>Kältemaschinen führen keine Vorlauftemperatur im Satz.</summary>
    int? IBetriebszeitenSatz.Vorlauf => null;

    /// <summary>Die Höchstgrenze ist bei Kältemaschinen nicht die
    /// Vorlauftemperatur im Satz.</summary>
    bool IBetriebszeitenSatz.MitVorlaufMax => false;

    /// <summary>
    /// When both sides have Betriebszeiten switched off, the windows, times and program are not
    /// compared at all. Only the switch itself counts.
    /// </summary>
    public bool GleicheBetriebszeiten(
        KaeltemaschineAnlageDaten b) =>
        Betriebszeiten == b.Betriebszeiten
        && (!Betriebszeiten
            || Betriebszeitenmerker.Von(b).Gleich(this));

    public KaeltemaschineAnlageDaten Kopie()
    {
        // MemberwiseClone copies only the top level. The three id lists, Kaeltesenken and
        // Sperrfenster are rebuilt below, so editing them in the copy leaves the original
        // unchanged. Geraet and Rueckkuehlwerk still point to the same objects in both instances.
        KaeltemaschineAnlageDaten kopie = (KaeltemaschineAnlageDaten)MemberwiseClone();
        kopie.SorptionQuellen = SorptionQuellen.ToList();
        kopie.SorptionQuellenGelesen = SorptionQuellenGelesen.ToList();
        kopie.SorptionPufferLader = SorptionPufferLader.ToList();
        kopie.Kaeltesenken = Kaeltesenken?.Kopie();
        kopie.Sperrfenster = Sperrfenster?.Select(f => f.Kopie()).ToList();
        return kopie;
    }

    /// <summary>Die Eingaben der Kältemaschine.</summary>
    public bool GleicheEingaben(KaeltemaschineAnlageDaten? b) =>
        b is not null
        && Bezeichner              == b.Bezeichner
        && Anzahl                  == b.Anzahl
        && KuehlVorlauf            == b.KuehlVorlauf
        && KuehlHilfsstromanteil   == b.KuehlHilfsstromanteil
        && KuehlCarrierId          == b.KuehlCarrierId
        && KuehlEigenerZaehler     == b.KuehlEigenerZaehler
        && RueckkuehlwerkWahl      == b.RueckkuehlwerkWahl
        && GleicheKopplung(b)      && GleicheSorption(b)   && KaeltesenkenStand.Gleich(Kaeltesenken, b.Kaeltesenken) && GleicheBetriebszeiten(b);

    /// <summary>
    /// Sind zwei Angaben in allem Kopplungsbezogenen gleich.
    /// </summary>
    public bool GleicheKopplung(KaeltemaschineAnlageDaten b) =>
           KopplungAktiv        == b.KopplungAktiv
        && KopplungFuehrung     == b.KopplungFuehrung
        && KopplungKondVorlaufMax == b.KopplungKondVorlaufMax
        && KopplungGraedigkeitK == b.KopplungGraedigkeitK
        && KopplungszielWahl.Waerme(this) == KopplungszielWahl.Waerme(b)
        && KopplungszielWahl.Kaelte(this) == KopplungszielWahl.Kaelte(b)
        && KopplungGrenzleistungszahl == b.KopplungGrenzleistungszahl
        && KopplungHochdruckMaxBar == b.KopplungHochdruckMaxBar
        && KopplungWrgLeistungMaxKw == b.KopplungWrgLeistungMaxKw
        && KopplungWrgWahl.Waerme(this) == KopplungWrgWahl.Waerme(b)
        ;
}

/// <summary>
/// Ob der erzeugte Wärmeüberschuss aus der Umgebung oder einem Wärmespeicher kommt.
/// </summary>
public static class KopplungWrgWahl
{
    /// <summary>Wärmeüberschuss aus der Umgebung (0).</summary>
    public const int LUFT = 0;

    /// <summary>Wärmeüberschuss aus einem Wärmespeicher (1).</summary>
    public const int SPEICHER = 1;

    /// <summary>Blattkennung der Umgebungsquelle.</summary>
    public const string KI_LUFT = "LUFT";

    /// <summary>Blattkennung des Wärmespeichers.</summary>
    public const string KI_SPEICHER = "SPEICHER";

    /// <summary>Blattkennungen mit Wärme-, bewusst nicht der Kälte-Strom.</summary>
    public static int Waerme(KaeltemaschineAnlageDaten? d)
    {
        // Any non-empty value other than "BEGRENZT" reads as SPEICHER. Empty, whitespace or
        // "BEGRENZT" reads as LUFT. For example, "UMWELT" gives 1, and " BEGRENZT " gives 0 after
        // trimming.
        string w = d?.KopplungWaermeUeberschuss?.Trim() ?? "";
        return w.Length != 0 && w != "BEGRENZT" ? SPEICHER : LUFT;
    }

    /// <summary>Schreibt die Wahl als Blattkennung der Wärmekopplung.</summary>
    public static void WaermeSetzen(KaeltemaschineAnlageDaten? d, int? wahl)
    {
        // Any choice other than SPEICHER, including null, clears the stored text in the else
        // branch. That text then reads back as LUFT.
        if (wahl == SPEICHER)
        {
            // The value is written only when the current text does not already read as SPEICHER,
            // so an existing value that maps to SPEICHER is kept unchanged.
            if (Waerme(d) != SPEICHER) d.KopplungWaermeUeberschuss = "UMWELT";
        }
        else
            d.KopplungWaermeUeberschuss = null;
    }
}

/// <summary>Vorgehensweise WRG-Systemvariante, erste Voranfrage.</summary>
public sealed record KopplungWrgVorschauzeile(
    double LufteintrittC, double HochdruckBar, double Eer, double WaermeJeKwhKaelte, string Art);

/// <summary>
/// Ergebnis der Voranfrage: ungültig als ganzes; gültig mit Kopf und Kopplungszeilen.
/// </summary>
public sealed class KopplungWrgVorschau
{
    /// <summary>Die Ergebnistabelle in Vorgabereihenfolge.</summary>
    public IReadOnlyList<KopplungWrgVorschauzeile> Zeilen { get; init; } = Array.Empty<KopplungWrgVorschauzeile>();

    /// <summary>Steht vor der Ergebnistabelle.</summary>
    public string Kopf { get; init; } = "";

    /// <summary>Wird vor die Kopfzeilen gestellt; leer, wenn gültig.</summary>
    public string Meldung { get; init; } = "";
}

/// <summary>
/// Was eine Auslegung an Kopplung voraussetzt — die Blattgedanken, die sich nicht aus den
/// Datenfeldern ergeben.
/// </summary>
public sealed class KopplungGaben
{
    /// <summary>Ohne Kopplungsvorgaben: keine Stufe, alle Werte auf ihrer Vorgabe.</summary>
    public static KopplungGaben Leer { get; } = new();

    /// <summary>Voradressierung aus der Klimaanlage: <c>AK1</c>, <c>AK2</c> oder <c>AK3</c>.</summary>
    public string Stufe { get; init; } = "";

    /// <summary>Vorgabe der Grädigkeit des Kältekreises.</summary>
    public double GraedigkeitVorgabeK { get; init; }

    /// <summary>Vorgabe der Grenzleistungszahl des Wärmeübertragers (3).</summary>
    public double WrgGrenzleistungszahlVorgabe { get; init; } = 3;

    /// <summary>Vorgabe des Kondensationsdrucks bei R-744 [bar] (120).</summary>
    public double R744HochdruckVorgabeBar { get; init; } = 120;

    /// <summary>Stufe AK3.</summary>
    public bool Ak3 => string.Equals(Stufe?.Trim(), "AK3", StringComparison.Ordinal);

    /// <summary>Der Heizkreis ist mit der Stufe eingeblendet (AK1, AK2, AK3).</summary>
    public bool MitHeizkreis => Stufe?.Trim() is "AK1" or "AK2" or "AK3";

    /// <summary>Speichertemperatur vorgegeben.</summary>
    public bool Speichertemperatur { get; init; }

    /// <summary>
    /// Das Prozessprofil liegt mit Temperaturpaar vor.
    /// </summary>
    public bool ProzessprofilMitPaar { get; init; }

    /// <summary>Warum eine Kopplungswahl gesperrt ist.</summary>
    public Func<int, string>? Sperrgrund { get; init; }

    /// <summary>Ob eine Kältequelle in den Aufladespeicher überschüssige Wärme schreiben kann.</summary>
    public Func<int, bool>? QuelleUeberschussMoeglich { get; init; }

    /// <summary>Ob die Quelle ein Erdreich ist.</summary>
    public Func<int, bool>? QuelleErdreich { get; init; }

    /// <summary>Ob eine Kältequelle als Luft-/Wasser-Kopplung infragekommt.</summary>
    public Func<int, bool>? LuftWasser { get; init; }

    /// <summary>Die Vorgehensweise WRG-Systemvariante.</summary>
    public Func<KaeltemaschineAnlageDaten, KopplungWrgVorschau>? WrgVorschau { get; init; }

    /// <summary>Vermutliche Auswirkung der WRG-Systemvariante (zweite Voranfrage); eine
    /// Fehlermeldung des Prüflaufs.</summary>
    public Func<KaeltemaschineAnlageDaten, string>? WrgPruefen { get; init; }

    /// <summary>
    /// Die allgemeinen Kopplungsprüfungen.
    /// </summary>
    public Func<IKopplungEingaben, int, string>? Pruefen { get; init; }
}

/// <summary>Die Kopplungsziele einer Kältemaschine, je als Blattkennung.</summary>
/// <remarks>
/// Die Blattkennungen tragen die Ziele als Zeichenketten; die Masken arbeiten mit
/// Zahlen. Ein Wert neben der Liste zählt nicht.
/// </remarks>
public static class KopplungszielWahl
{
    // ---------- Hauptwahl Wärme ----------
    /// <summary>Heizkreis: Heizung und Warmwasser gemeinsam.</summary>
    public const int HEIZKREIS_BEIDES = 1;

    /// <summary>Heizkreis: nur die Heizung.</summary>
    public const int HEIZKREIS_HEIZUNG = 2;

    /// <summary>Heizkreis: nur das Warmwasser.</summary>
    public const int HEIZKREIS_WARMWASSER = 3;

    /// <summary>Prozesswärme.</summary>
    public const int PROZESSWAERME = 4;

    // ---------- Kälte ----------
    /// <summary>Raumkühlung.</summary>
    public const int RAUMKUEHLUNG = 1;

    /// <summary>Prozesskälte.</summary>
    public const int PROZESSKAELTE = 2;

    // ---------- Führung ----------
    /// <summary>Schnittmenge zwischen Wärme- und Kältelast.</summary>
    public const int FUEHRUNG_SCHNITTMENGE = 1;

    /// <summary>Kälteleistung führt.</summary>
    public const int FUEHRUNG_KAELTE = 2;

    /// <summary>Wärmeleistung führt.</summary>
    public const int FUEHRUNG_WAERME = 3;

    /// <summary>Blattkennung der Kälteleistungsführung.</summary>
    public const string KAELTE = "KAELTE";

    /// <summary>Blattkennung der Wärmeleistungsführung.</summary>
    public const string WAERME = "WAERME";

    /// <summary>Wahl der Wärmeziele: <c>Beides / Heizung / Warmwasser / Prozesswärme</c>, sonst leer.</summary>
    public static int? Waerme(IKopplungEingaben d) => d.KopplungWaermeziel?.Trim() switch
    {
        "Prozesswaerme" => PROZESSWAERME,
        "Heizkreis" => d.KopplungWaermeBedarfsart?.Trim() switch
        {
            "Heizung" => HEIZKREIS_HEIZUNG,
            "Warmwasser" => HEIZKREIS_WARMWASSER,
            _ => HEIZKREIS_BEIDES
        },
        _ => null
    };

    /// <summary>Schreibt die Wahl der Wärmeziele als Blattkennung.</summary>
    public static void WaermeSetzen(IKopplungEingaben d, int? wahl)
    {
        (d.KopplungWaermeziel, d.KopplungWaermeBedarfsart) = wahl switch
        {
            HEIZKREIS_BEIDES => ("Heizkreis", "Beides"),
            HEIZKREIS_HEIZUNG => ("Heizkreis", "Heizung"),
            HEIZKREIS_WARMWASSER => ("Heizkreis", "Warmwasser"),
            PROZESSWAERME => ("Prozesswaerme", (string?)null),
            _ => ((string?)null, (string?)null)
        };
    }

    /// <summary>Wahl der Kälteziele: <c>Raumkühlung / Prozesskälte</c>, sonst leer.</summary>
    public static int? Kaelte(IKopplungEingaben d) => d.KopplungKaelteziel?.Trim() switch
    {
        "Raumkuehlung" => RAUMKUEHLUNG,
        "Prozesskaelte" => PROZESSKAELTE,
        _ => null
    };

    /// <summary>Schreibt die Wahl der Kälteziele als Blattkennung.</summary>
    public static void KaelteSetzen(IKopplungEingaben d, int? wahl) =>
        d.KopplungKaelteziel = wahl switch { RAUMKUEHLUNG => "Raumkuehlung", PROZESSKAELTE => "Prozesskaelte", _ => null };

    /// <summary>
    /// Wahl der Führung: <c>Kaelte</c> / <c>Waerme</c>, sonst leer. Das Blatt kennt drei Werte
    /// (1, 2, 3); hier ist die Schnittmenge der Vorgabewert.
    /// </summary>
    public static int? Fuehrung(IKopplungEingaben d)
    {
        // An empty value and "SCHNITTMENGE" both give the intersection choice. FuehrungSetzen
        // stores null for that choice, and null reads back here as 1, so the round trip holds. Any
        // other unknown text gives null.
        string f = d.KopplungFuehrung?.Trim() ?? "";
        if (f.Length == 0 || f == "SCHNITTMENGE") return FUEHRUNG_SCHNITTMENGE;
        return f switch
        {
            KAELTE => FUEHRUNG_KAELTE,
            WAERME => FUEHRUNG_WAERME,
            _ => null,
        };
    }

    /// <summary>Schreibt die Wahl der Führung als Blattkennung.</summary>
    public static void FuehrungSetzen(IKopplungEingaben d, int? wahl) =>
        d.KopplungFuehrung = wahl switch { FUEHRUNG_KAELTE => KAELTE, FUEHRUNG_WAERME => WAERME, _ => null };

    /// <summary>Wird ein Heizkreis angebunden (Beides / Heizung / Warmwasser)?</summary>
    public static bool Heizkreis(IKopplungEingaben d) =>
        Waerme(d) is HEIZKREIS_BEIDES or HEIZKREIS_HEIZUNG or HEIZKREIS_WARMWASSER;

    /// <summary>Wird ein Gebäude versorgt — Heizung (Beides / Heizung) oder Raumkühlung?</summary>
    public static bool Gebaeudeziel(IKopplungEingaben d) =>
        Waerme(d) is HEIZKREIS_BEIDES or HEIZKREIS_HEIZUNG
        || Kaelte(d) == RAUMKUEHLUNG;
}

/// <summary>Die neben den Datenfeldern dargestellten Kenndaten eines Rückkühlwerks.</summary>
public sealed class RueckkuehlwerkLesung
{
    /// <summary>Die Zeilen in Blattreihenfolge.</summary>
    public IReadOnlyList<(string Name, string Einheit)> Zeilen { get; init; } =
        Array.Empty<(string, string)>();

    /// <summary>Bezeichnung des Datensatzes.</summary>
    public string Bezeichner { get; init; } = "";

    /// <summary>Rückkühlwerk aus dem Stammdaten-Katalog (Projektkopie: kein Stammdatensatz).</summary>
    public int? StammId { get; init; }

    /// <summary>Verdunstungskühlanlage.</summary>
    public bool Verdunstungskuehlanlage { get; init; }

    /// <summary>Ventilatorleistung [kW]; <c>null</c>: nicht berechenbar.</summary>
    public double? VentilatorKw { get; init; }

    /// <summary>Nass- oder Guk-Rückkühlwerk.</summary>
    public bool Nass { get; init; }

    /// <summary>Befeuchtendes Rückkühlwerk.</summary>
    public bool Befeuchtend { get; init; }

    /// <summary>Annäherung [K].</summary>
    public double AnnaeherungK { get; init; }
}

/// <summary>Ein Auswahleintrag der Rückkühlwerkswahl.</summary>
/// <param name="Id">Blattkennung; <see cref="KaeltemaschineAnlageDaten.RUECKKUEHLWERK_PROJEKTKOPIE"/> ist die Projektkopie.</param>
public sealed record RueckkuehlwerkEintrag(int Id, string Text, RueckkuehlwerkLesung Lesung);

/// <summary>
/// Was die Rückkühlungswahl vom Anlagenmodul braucht: den Katalog und die Feuchtegabe
/// der Luftbedingungen.
/// </summary>
public sealed class RueckkuehlungGaben
{
    /// <summary>Ohne Katalog und ohne Feuchte.</summary>
    public static RueckkuehlungGaben Leer { get; } = new();

    /// <summary>Ob die Luftbedingungen Feuchte mitführen.</summary>
    public bool KlimaMitFeuchte { get; init; }

    /// <summary>Einträge in Blattreihenfolge.</summary>
    public IReadOnlyList<RueckkuehlwerkEintrag> Katalog { get; init; } = Array.Empty<RueckkuehlwerkEintrag>();
}
