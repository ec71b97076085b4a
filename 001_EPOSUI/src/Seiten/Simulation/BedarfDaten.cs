/*
 * Holds plain data for a simulation page: records and mutable classes whose public fields are
 * filled and read by code elsewhere. Beyond field storage they have only one copy method and two
 * computed properties. ParameterDaten groups settings and embeds a SpeicherParameterDaten instance
 * and an Einstellungswirkung value, while BedarfDaten carries demand totals, per-channel lists and
 * a KaelteDaten block. List fields start as empty arrays and most string fields as empty strings,
 * so readers can enumerate or show them without null checks; Anlagenkopplung and Kaelte have no
 * initializer and start as null.
 */
namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Positional record, so two rows holding equal values compare equal.
/// </summary>
public sealed record Brennstoffzeile(
    string Bezeichnung,
    double Wert,
    bool Sichtbar);

public sealed class SpeicherParameterDaten
{
    public bool VarianteVorhanden;

    public string Variantenstatus = "";

    public double SoCMinProzent;

    /// <summary>
    /// The percent values and the kWh strings are stored independently; nothing here derives one
    /// from the other or checks that the minimum lies below the maximum.
    /// </summary>
    public double SoCMaxProzent;

    public string SoCMinKwh = "";

    public string SoCMaxKwh = "";

    public double Ladeschwellwert;

    public double LadeleistungKw;

    public double KapazitaetKwh;

    public bool GeraetegroesseAenderbar;

    public string Betriebsart = "";

    /// <summary>
    /// Starts as the shared empty array rather than null, like every list field in these classes;
    /// since IReadOnlyList offers no way to add items, such a field is replaced as a whole.
    /// </summary>
    public System.Collections.Generic.IReadOnlyList<Steuerwahl> Betriebsarten = System.Array.Empty<Steuerwahl>();

    public bool Kompatibilitaet;

    public bool KompatibilitaetMoeglich;

    public double PeakZiel;

    public bool PeakZielAdaptiv;

    public bool PeakZielMoeglich;

    public string PeakHerleitung = "";

    public bool LadenAusPv;

    public bool LadenAusBhkw;

    public bool Netzentladung;

    public bool BhkwStromgefuehrt;

    public string Preisquelle = "";

    public System.Collections.Generic.IReadOnlyList<Steuerwahl> Preisquellen = System.Array.Empty<Steuerwahl>();

    /// <summary>
    /// Pairs of id and name, the same shape as Reihen in SpeicherPreisreihenDaten.
    /// </summary>
    public System.Collections.Generic.IReadOnlyList<(int Id, string Name)> Preisreihen = System.Array.Empty<(int, string)>();

    public string PreisreiheLabel = "";

    public int PreisreiheId;

    public bool PreisreiheMoeglich;

    public double Kapitalzins;

    public double Nutzungsdauer;

    public double Leistungspreis;

    public string Preisinfo = "";

    public string Berechnungsart = "";

    public System.Collections.Generic.IReadOnlyList<Steuerwahl> Berechnungsarten = System.Array.Empty<Steuerwahl>();

    public double Netzladeaufschlag;

    public bool Aufschlag;

    public bool PreisinfoWarnung;

    public SpeicherParameterDaten() {}
}

/// <summary>
/// Carries the same four kinds of values as the Preisreihe fields of SpeicherParameterDaten in a
/// class of its own: a flag, a selected id, a label and a list of id and name pairs.
/// </summary>
public sealed class SpeicherPreisreihenDaten
{
    public bool Moeglich;

    public int Id;

    public string Label = "";

    public System.Collections.Generic.IReadOnlyList<(int Id, string Name)> Reihen = System.Array.Empty<(int, string)>();

    public SpeicherPreisreihenDaten() {}
}

public sealed class ParameterDaten
{
    public WindowsFormsApplication1.Aufheizvorgabe Aufheizung = WindowsFormsApplication1.Aufheizvorgabe.Aus;

    /// <summary>
    /// Copies every field by assignment into a new instance. Speicher is a class, so the copy and
    /// the original share one SpeicherParameterDaten object, and a change made through either shows
    /// in both. Wirkung is a positional record with init-only properties and is shared the same
    /// way. A field added to this class keeps its default in the copy unless it is also added here.
    /// </summary>
    public ParameterDaten Kopie() => new() {
        Netzverluste = Netzverluste, NetzverlusteEinheit = NetzverlusteEinheit,
        Betriebsart = Betriebsart, UntersteLeistungsgrenze = UntersteLeistungsgrenze,
        Speicher = Speicher, Bereitschaft = Bereitschaft, Heizgrenze = Heizgrenze,
        Kuehlbetrieb = Kuehlbetrieb, Anlagenkopplung = Anlagenkopplung, Aufheizung = Aufheizung,
        Netzkanaele = Netzkanaele, Einspeisegrenze = Einspeisegrenze, Desinfektion = Desinfektion,
        Wirkung = Wirkung };

    public double Netzverluste;

    public string NetzverlusteEinheit = "%";

    public int Betriebsart;

    public int UntersteLeistungsgrenze;

    public SpeicherParameterDaten Speicher = new();

    public double Bereitschaft;

    public double? Heizgrenze;

    public bool Kuehlbetrieb;

    /// <summary>
    /// Has no initializer, so unlike the other string fields it stays null until set.
    /// </summary>
    public string Anlagenkopplung;
    public WindowsFormsApplication1.Netzverlustvorgabe Netzkanaele = WindowsFormsApplication1.Netzverlustvorgabe.Leer;
    public WindowsFormsApplication1.Einspeisegrenze Einspeisegrenze = WindowsFormsApplication1.Einspeisegrenze.Keine;
    public WindowsFormsApplication1.Desinfektionsvorgabe Desinfektion = WindowsFormsApplication1.Desinfektionsvorgabe.Aus;

    /// <summary>
    /// Starts at the shared Unbekannt instance.
    /// </summary>
    public Einstellungswirkung Wirkung = Einstellungswirkung.Unbekannt;
}

public sealed record Einstellungswirkung(bool Waermebedarf, bool Brauchwasser,
    bool Zapfprofil, bool GebaeudeVdi6007)
{
    /// <summary>
    /// Single shared instance with Waermebedarf, Brauchwasser and GebaeudeVdi6007 true and
    /// Zapfprofil false; as a record it equals any other instance built from the same four values.
    /// </summary>
    public static readonly Einstellungswirkung Unbekannt = new(true, true, false, true);
}

public sealed class BedarfDaten
{
    public double WaermelastMaxKw;

    public double WaermebedarfGesamtMwh;

    public double StrombedarfMaxKw;

    public double StrombedarfGesamtMwh;

    public double LadungMwh;

    /// <summary>
    /// Recomputed on every read from the two stored totals, e.g. StrombedarfGesamtMwh 120 plus
    /// LadungMwh 30 gives 150.
    /// </summary>
    public double GesamtstrombedarfMwh => StrombedarfGesamtMwh + LadungMwh;

    public System.Collections.Generic.IReadOnlyList<double> KanalMwh = System.Array.Empty<double>();

    public System.Collections.Generic.IReadOnlyList<string> Kanalnamen = System.Array.Empty<string>();
    public System.Collections.Generic.IReadOnlyList<bool> KanalDa = System.Array.Empty<bool>();

    public System.Collections.Generic.IReadOnlyList<string> KanalHerkunft = System.Array.Empty<string>();

    public System.Collections.Generic.IReadOnlyList<string> KanalHerkunftHinweis = System.Array.Empty<string>();

    /// <summary>
    /// No initializer, so it is null until assigned and readers have to check before use.
    /// </summary>
    public KaelteDaten Kaelte;

    public BedarfDaten() {}
}

public sealed class KaelteDaten
{
    public double KaeltebedarfMwh;

    public double KaeltelastMaxKw;

    public int StundenMitKuehlbedarf;

    /// <summary>
    /// Nullable like the other double? fields here, so a missing value stays distinguishable from
    /// zero.
    /// </summary>
    public double? VollbenutzungsstundenH;

    public double KaelterestbedarfMwh;

    public double? DeckungsgradProzent;

    public double? KaeltestromMwh;

    public double? EerJahreswert;

    public double? KaeltestromNetzbezugMwh;

    public EPOS.UI.Bausteine.Vorlagenfeldstufe DeckungStufe;

    public EPOS.UI.Bausteine.Vorlagenfeldstufe JazStufe;

    public bool MitDezentral;

    public bool MitKaelteerzeuger;

    public double GebaeudeMwh;

    public double ExternMwh;

    public double ProfilMwh;

    public double DezentralMwh;

    public double DezentralStromMwh;

    public double DezentralNetzbezugMwh;

    public double? JahresEerDezentral;

    public double? DeckungsgradKaeltefolgeProzent;

    /// <summary>
    /// Evaluated on each read by passing the current KaeltebedarfMwh, both flags and the number of
    /// entries in Erzeuger to Kaeltenachweis.RechnetKaelte, so the result follows any replacement
    /// of Erzeuger; with the default empty list the count passed is 0.
    /// </summary>
    public bool RechnetKaelte => WindowsFormsApplication1.Kaeltenachweis.RechnetKaelte(
        KaeltebedarfMwh, MitKaelteerzeuger, Erzeuger.Count, MitDezentral);

    public System.Collections.Generic.IReadOnlyList<string> Hinweise = System.Array.Empty<string>();

    public string GrenzeFeuchte = "";

    public string Deckungshinweis = "";

    public System.Collections.Generic.IReadOnlyList<KaelteerzeugerAnzeige> Erzeuger = System.Array.Empty<KaelteerzeugerAnzeige>();
    public System.Collections.Generic.IReadOnlyList<KaeltemaschineTeillastKachel> Teillast = System.Array.Empty<KaeltemaschineTeillastKachel>();

    public System.Collections.Generic.IReadOnlyList<Ringanteil> Legende = System.Array.Empty<Ringanteil>();

    public string BedarfFeld = "";
    public string LastFeld = "";

    public string RestFeld = "";
    public string DeckungFeld = "";
    public string StromFeld = "";
    public string JazFeld = "";

    public string KennzahlHinweis = "";

    public System.Collections.Generic.IReadOnlyList<KaelteherkunftZeile> Herkunft = System.Array.Empty<KaelteherkunftZeile>();

    public System.Collections.Generic.IReadOnlyList<KaelteerzeugerAnzeige> Dezentral = System.Array.Empty<KaelteerzeugerAnzeige>();

    public string DezentralHinweis = "";
}

/// <summary>
/// Only TaktstromKwh and Anlage are always set; Starts, TeillastanteilProzent, Lastgrad and
/// EerOhneHilfsstrom may stay null instead of reporting zero.
/// </summary>
public sealed record KaeltemaschineTeillastKachel(
    string Anlage,
    double TaktstromKwh,
    int? Starts,
    double? TeillastanteilProzent,
    double? Lastgrad,
    double? EerOhneHilfsstrom);

/// <summary>
/// Schluessel defaults to an empty string, so a row can be built from the first three values alone.
/// </summary>
public sealed record KaelteherkunftZeile(
    string Text,
    double Mwh,
    bool Davon,
    string Schluessel = "");
