/*
 * Holds the display texts of the building view as settable strings, each preset from the Resource
 * class, so a caller can replace any text on one instance without touching the resources. Each
 * instance also creates its own text sets for the component profile and the assembly assignment.
 * The methods turn enum values (stages, edge groups, findings, component-type groups, body
 * origins) into display names, with a fallback text for values they don't list. Koerperzeile
 * builds one line from a body path's origin and its notes. Each note is looked up in the resource
 * manager under a key made from a prefix and the note itself, and a note with no entry is shown as
 * written.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Texte der Gebäudeansicht, aus den Ressourcen vorbelegt (Schlüssel GANS_… und GIMP_ANS_…),
/// dazu die Namen der Stufen, Randgruppen, Befunde, Herkünfte und Vermerke.
/// </summary>
public sealed class GebaeudeAnsichtTexte
{
    /// <summary>
    /// Each initializer reads its resource once, when the instance is constructed, so the stored
    /// string does not follow later changes to the resources' culture; a new instance is needed to
    /// pick those up.
    /// </summary>
    public string Abtrennen { get; set; } = Resource.GIMP_ANS_ABTRENNEN;
    public string AlleZeigen { get; set; } = Resource.GANS_ALLE_ZEIGEN;
    public string AufbauAussen { get; set; } = Resource.GANS_AUFBAU_AUSSEN;
    public string AufbauInnen { get; set; } = Resource.GANS_AUFBAU_INNEN;
    public string AufbauLegende { get; set; } = Resource.GANS_AUFBAU_LEGENDE;
    public string AufbauOhneStufen { get; set; } = Resource.GANS_AUFBAU_OHNE_STUFEN;
    public string AufbauOhneVorschlag { get; set; } = Resource.GANS_AUFBAU_OHNE_VORSCHLAG;
    public string AufbauSchalter { get; set; } = Resource.GANS_AUFBAU_SCHALTER;
    public string AufbauTreffer { get; set; } = Resource.GANS_AUFBAU_TREFFER;
    public string AufbauZahl { get; set; } = Resource.GANS_AUFBAU_ZAHL;
    public string Ausblenden { get; set; } = Resource.GANS_AUSBLENDEN;
    public string AuskunftU { get; set; } = Resource.GANS_AUSKUNFT_U;
    public string AuskunftZone { get; set; } = Resource.GANS_AUSKUNFT_ZONE;
    public string BauteilgruppeZahl { get; set; } = Resource.GANS_BAUTEILGRUPPE_ZAHL;
    public string Bauteilgruppen { get; set; } = Resource.GANS_BAUTEILGRUPPEN;
    public string BefundOhne { get; set; } = Resource.GANS_BEFUND_OHNE;
    public string BefundOhneVorschlag { get; set; } = Resource.GANS_BEFUND_OHNE_VORSCHLAG;
    public string Bild { get; set; } = Resource.GIMP_ANS_BILD;
    public string Dateikoerper { get; set; } = Resource.GANS_DATEIKOERPER;
    public string Einblenden { get; set; } = Resource.GANS_EINBLENDEN;
    public string Exportmodell { get; set; } = Resource.GANS_EXPORTMODELL;
    public string Farbmodus { get; set; } = Resource.GANS_FARBMODUS;
    public string FarbmodusAufbau { get; set; } = Resource.GANS_FARBMODUS_AUFBAU;
    public string FarbmodusBefund { get; set; } = Resource.GANS_FARBMODUS_BEFUND;
    public string FarbmodusNutzung { get; set; } = Resource.GANS_FARBMODUS_NUTZUNG;
    public string FarbmodusRand { get; set; } = Resource.GANS_FARBMODUS_RAND;
    public string FarbmodusZonen { get; set; } = Resource.GANS_FARBMODUS_ZONEN;
    public string GeschossSchematisch { get; set; } = Resource.GIMP_ANS_GESCHOSS_SCHEMATISCH;
    public string Geschosse { get; set; } = Resource.GIMP_ANS_GESCHOSSE;
    public string Grundriss { get; set; } = Resource.GIMP_ANS_GRUNDRISS;
    /// <summary>
    /// Herkunft reads Resource.GANS_HERKUNFT_GRUNDRISS directly rather than this property, so
    /// assigning a different text here does not change what Herkunft(Koerperherkunft.Grundriss)
    /// returns.
    /// </summary>
    public string HerkunftGrundriss { get; set; } = Resource.GANS_HERKUNFT_GRUNDRISS;
    public string HoeheVorgabe { get; set; } = Resource.GIMP_ANS_KOERPER_HOEHE_VORGABE;
    public string KeineUmrisse { get; set; } = Resource.GIMP_ANS_KEINE_UMRISSE;
    public string Kennzeichen { get; set; } = Resource.GANS_KENNZEICHEN;
    public string KennzeichenAbgeleitet { get; set; } = Resource.GANS_KENNZEICHEN_ABGELEITET;
    public string KennzeichenExport { get; set; } = Resource.GANS_KENNZEICHEN_EXPORT;
    public string Koerper { get; set; } = Resource.GIMP_ANS_KOERPER;
    /// <summary>
    /// Unlike most neighbours this default is a literal rather than a resource entry, so it stays
    /// the same whatever culture the resources use.
    /// </summary>
    public string KoerperAllein { get; set; } = "Körper";
    public string KoerperBedienung { get; set; } = Resource.GIMP_ANS_KOERPER_BEDIENUNG;
    public string KoerperBild { get; set; } = Resource.GIMP_ANS_KOERPER_BILD;
    /// <summary>
    /// A composite format string with one placeholder; whoever uses it must pass exactly one
    /// argument to string.Format, or the call throws a FormatException.
    /// </summary>
    public string KoerperOhne { get; set; } = "Körper: {0}";
    public string KoerperOhneWebgl { get; set; } = Resource.GIMP_ANS_KOERPER_OHNE_WEBGL;
    public string KoerperSchematisch { get; set; } = Resource.GIMP_ANS_KOERPER_SCHEMATISCH;
    public string Legende { get; set; } = Resource.GIMP_ANS_LEGENDE;
    public string MarkeTitel { get; set; } = Resource.GANS_MARKE_TITEL;
    public string Modus { get; set; } = Resource.GANS_MODUS;
    public string NichtZugeordnet { get; set; } = Resource.GIMP_ANS_NICHT_ZUGEORDNET;
    public string NichtZugeordnetTitel { get; set; } = Resource.GIMP_ANS_NICHT_ZUGEORDNET_TITEL;
    public string NutzungFehlt { get; set; } = Resource.GANS_NUTZUNG_FEHLT;
    public string NutzungLegende { get; set; } = Resource.GANS_NUTZUNG_LEGENDE;
    public string NutzungZonen { get; set; } = Resource.GANS_NUTZUNG_ZONEN;
    public string NutzungZonenKopf { get; set; } = Resource.GANS_NUTZUNG_ZONEN_KOPF;
    public string OhneBauteilbezug { get; set; } = Resource.GANS_OHNE_BAUTEILBEZUG;
    public string OhneGeschoss { get; set; } = Resource.GIMP_ANS_OHNE_GESCHOSS;
    public string OhneZone { get; set; } = Resource.GIMP_ANS_OHNE_ZONE;
    public string PruefHervor { get; set; } = Resource.GANS_PRUEF_HERVOR;
    public string PruefOhne { get; set; } = Resource.GANS_PRUEF_OHNE;
    public string PruefUebernehmen { get; set; } = Resource.GANS_PRUEF_UEBERNEHMEN;
    public string PruefUebernehmenHinweis { get; set; } = Resource.GANS_PRUEF_UEBERNEHMEN_HINWEIS;
    public string PruefVerwerfen { get; set; } = Resource.GANS_PRUEF_VERWERFEN;
    public string PruefVerwerfenHinweis { get; set; } = Resource.GANS_PRUEF_VERWERFEN_HINWEIS;
    public string PruefVorschlaege { get; set; } = Resource.GANS_PRUEF_VORSCHLAEGE;
    public string PruefZahl { get; set; } = Resource.GANS_PRUEF_ZAHL;
    public string Raeume { get; set; } = Resource.GANS_RAEUME;
    public string RandBauteilkoerper { get; set; } = Resource.GANS_RAND_BAUTEILKOERPER;
    public string RandFlaeche { get; set; } = Resource.GANS_RAND_FLAECHE;
    /// <summary>
    /// Gruppenname falls back to this property, not to the resource, for any value outside R0 to
    /// R7, so replacing this text changes that fallback; the names of R0 to R7 themselves come
    /// straight from the resources.
    /// </summary>
    public string RandKeine { get; set; } = Resource.GANS_RAND_KEINE;
    public string RandLegende { get; set; } = Resource.GANS_RAND_LEGENDE;
    public string RandNurLegende { get; set; } = Resource.GANS_RAND_NUR_LEGENDE;
    public string RandOhneKlassifikation { get; set; } = Resource.GANS_RAND_OHNE_KLASSIFIKATION;
    public string RandSchalter { get; set; } = Resource.GANS_RAND_SCHALTER;
    public string RandTrefferBauteil { get; set; } = Resource.GANS_RAND_TREFFER_BAUTEIL;
    public string RandTrefferRaum { get; set; } = Resource.GANS_RAND_TREFFER_RAUM;
    public string RandZuGross { get; set; } = Resource.GANS_RAND_ZU_GROSS;
    public string Raum { get; set; } = Resource.GIMP_ANS_RAUM;
    public string RaumHerkunft { get; set; } = Resource.GANS_RAUM_HERKUNFT;
    public string RaumOhneZone { get; set; } = Resource.GIMP_ANS_RAUM_OHNE_ZONE;
    public string Raumgrenzen { get; set; } = Resource.GIMP_ANS_RAUMGRENZEN;
    public string Schematisch { get; set; } = Resource.GIMP_ANS_SCHEMATISCH;
    public string SchematischHinweis { get; set; } = Resource.GIMP_ANS_SCHEMATISCH_HINWEIS;
    public string Unbeheizt { get; set; } = Resource.GIMP_ANS_UNBEHEIZT;
    /// <summary>
    /// Koerperzeile passes this to string.Format with a single argument, the comma-joined note
    /// texts, so a replacement must keep a {0} placeholder and no higher index.
    /// </summary>
    public string Vereinfacht { get; set; } = Resource.GANS_VEREINFACHT;
    public string VollstAktionAnlegen { get; set; } = Resource.GANS_VOLLST_AKTION_ANLEGEN;
    public string VollstAktionWerte { get; set; } = Resource.GANS_VOLLST_AKTION_WERTE;
    public string VollstAktionZuordnen { get; set; } = Resource.GANS_VOLLST_AKTION_ZUORDNEN;
    public string VollstFertig { get; set; } = Resource.GANS_VOLLST_FERTIG;
    public string VollstFussnote { get; set; } = Resource.GANS_VOLLST_FUSSNOTE;
    public string VollstOhneAufbau { get; set; } = Resource.GANS_VOLLST_OHNE_AUFBAU;
    public string VollstOhneBauteil { get; set; } = Resource.GANS_VOLLST_OHNE_BAUTEIL;
    public string VollstOhneBauteilUnbeheizt { get; set; } = Resource.GANS_VOLLST_OHNE_BAUTEIL_UNBEHEIZT;
    public string VollstOhneWerte { get; set; } = Resource.GANS_VOLLST_OHNE_WERTE;
    public string VollstTreffer { get; set; } = Resource.GANS_VOLLST_TREFFER;
    public string VollstTrefferAktion { get; set; } = Resource.GANS_VOLLST_TREFFER_AKTION;
    public string VollstVereinfacht { get; set; } = Resource.GANS_VOLLST_VEREINFACHT;
    public string VollstVollstaendig { get; set; } = Resource.GANS_VOLLST_VOLLSTAENDIG;
    public string VonHand { get; set; } = Resource.GIMP_ANS_VON_HAND;
    public string Werkzeug { get; set; } = Resource.GANS_WERKZEUG;
    public string WerkzeugAusblenden { get; set; } = Resource.GANS_WERKZEUG_AUSBLENDEN;
    public string WerkzeugZuordnen { get; set; } = Resource.GANS_WERKZEUG_ZUORDNEN;
    public string ZielAufheben { get; set; } = Resource.GIMP_ANS_ZIEL_AUFHEBEN;
    public string ZielFehlt { get; set; } = Resource.GIMP_ANS_ZIEL_FEHLT;
    public string ZielKlick { get; set; } = Resource.GIMP_ANS_ZIEL_KLICK;
    public string ZielLegende { get; set; } = Resource.GIMP_ANS_ZIEL_LEGENDE;
    public string ZielNutzung { get; set; } = Resource.GIMP_ANS_ZIEL_NUTZUNG;
    public string ZielOhneNutzung { get; set; } = Resource.GIMP_ANS_ZIEL_OHNE_NUTZUNG;
    public string ZuGross { get; set; } = Resource.GANS_ZU_GROSS;
    public string Zuordnen { get; set; } = Resource.GIMP_ANS_ZUORDNEN;

    /// <summary>Die Texte des Bauteilsteckbriefs.</summary>
    public BauteilsteckbriefTexte Steckbrief { get; set; } = new();

    /// <summary>Die Texte der Aufbauzuordnung.</summary>
    public AufbauzuordnungTexte Aufbauzuordnung { get; set; } = new();

    /// <summary>Der Name einer Aufbaustufe; B4 heißt wie B.</summary>
    public string Stufenname(Aufbaustufe stufe) => stufe switch
    {
        Aufbaustufe.A => Resource.GANS_STUFE_A,
        Aufbaustufe.B or Aufbaustufe.B4 => Resource.GANS_STUFE_B,
        Aufbaustufe.C => Resource.GANS_STUFE_C,
        Aufbaustufe.Transparent => Resource.GANS_STUFE_TRANSPARENT,
        Aufbaustufe.Pauschal => "Pauschal angesetzter Aufbau",
        Aufbaustufe.Teilweise => "Teilweise beschriebener Aufbau",
        _ => Resource.GANS_STUFE_OHNE,
    };

    /// <summary>Der Name einer Randgruppe.</summary>
    public string Gruppenname(Randgruppe gruppe) => gruppe switch
    {
        Randgruppe.R0 => Resource.GANS_RAND_R0,
        Randgruppe.R1 => Resource.GANS_RAND_R1,
        Randgruppe.R2 => Resource.GANS_RAND_R2,
        Randgruppe.R3 => Resource.GANS_RAND_R3,
        Randgruppe.R4 => Resource.GANS_RAND_R4,
        Randgruppe.R5 => Resource.GANS_RAND_R5,
        Randgruppe.R6 => Resource.GANS_RAND_R6,
        Randgruppe.R7 => Resource.GANS_RAND_R7,
        _ => RandKeine,
    };

    /// <summary>Der Name eines Bauteilbefunds; ohne Befund leer.</summary>
    public string Befundname(Bauteilbefundstufe? befund) => befund switch
    {
        Bauteilbefundstufe.OhneEigenschaften => "Ohne Eigenschaften eingetragen",
        Bauteilbefundstufe.KoerperUnlesbar => "Körper nicht lesbar",
        _ => "",
    };

    /// <summary>Der Name einer Bauteilartgruppe: der Text ihrer Bauteilart.</summary>
    public string Bauteilartgruppenname(Bauteilartgruppe gruppe) =>
        gruppe == Bauteilartgruppe.Sonstiges ? Resource.GIMP_GRP_SONSTIGE : BauteilaufbauCtrl.BauteilartText(gruppe.ToString());

    /// <summary>Der Name der Herkunft eines Körpers.</summary>
    public string Herkunft(Koerperherkunft herkunft) => herkunft switch
    {
        Koerperherkunft.Datei => Resource.GANS_HERKUNFT_DATEI,
        Koerperherkunft.Abgeleitet => Resource.GANS_HERKUNFT_ABGELEITET,
        Koerperherkunft.Grundriss => Resource.GANS_HERKUNFT_GRUNDRISS,
        Koerperherkunft.Schematisch => Resource.GANS_HERKUNFT_SCHEMATISCH,
        _ => Resource.GANS_HERKUNFT_UMRISS,
    };

    /// <summary>
    /// Die Zeile zum Körper eines Bauteils: seine Herkunft, dazu seine Vermerke; ohne Körperweg leer.
    /// </summary>
    public string Koerperzeile(GebaeudeAnsichtKoerperweg? weg)
    {
        // A missing body path yields an empty string rather than null, so callers can concatenate
        // the line without a check.
        if (weg is null) return "";
        // Only two of the origins can come out of this method: Abgeleitet when the path is flagged
        // as derived, Datei otherwise. Grundriss, Schematisch and the Umriss fallback are never
        // produced here.
        var herkunft = Herkunft(weg.Abgeleitet ? Koerperherkunft.Abgeleitet : Koerperherkunft.Datei);
        // With no notes the line is just the origin text. Otherwise each note is translated
        // through Vermerk, the results are joined with ", ", placed into the Vereinfacht format,
        // and appended after an em dash. For example, notes "a-b" and "c" are looked up under
        // GANS_VERMERK_A_B and GANS_VERMERK_C.
        return weg.Vermerke.Count == 0
            ? herkunft
            : herkunft + " — " + string.Format(CultureInfo.CurrentCulture, Vereinfacht,
                string.Join(", ", weg.Vermerke.Select(Vermerk)));
    }

    /// <summary>Der Text eines Vermerks beim Lesen eines Körpers (GANS_VERMERK_…); ein unbekannter bleibt, wie er ist.</summary>
    public string Vermerk(string vermerk) => Nachschlagen("GANS_VERMERK_", vermerk);

    /// <summary>Der Text eines Vermerks am Grundriss (GANS_GVERMERK_…); ein unbekannter bleibt, wie er ist.</summary>
    public string Grundrissvermerk(string vermerk) => Nachschlagen("GANS_GVERMERK_", vermerk);

    /// <summary>Schlägt den Text zum Vermerk unter Vorsilbe und großgeschriebenem Vermerk nach.</summary>
    private static string Nachschlagen(string vorsilbe, string vermerk)
    {
        // A null or empty note returns an empty string without any lookup. Inside a joined list it
        // still takes a slot, so two notes "", "x" produce ", " followed by the text for x.
        if (string.IsNullOrEmpty(vermerk)) return "";
        // Uppercasing uses the invariant culture, so the key does not depend on the user's locale.
        // Hyphens and spaces become underscores to match the key style. For example, prefix
        // GANS_GVERMERK_ with the note "tür offen-x" gives the key GANS_GVERMERK_TÜR_OFFEN_X.
        var schluessel = vorsilbe + vermerk.ToUpperInvariant().Replace('-', '_').Replace(' ', '_');
        // The lookup uses Resource.Culture, so the note's language follows that setting.
        // ResourceManager.GetString returns null for a key it cannot find, and the coalescing
        // operator then falls back to the raw note, so an unknown note is shown exactly as it was
        // passed in.
        return Resource.ResourceManager.GetString(schluessel, Resource.Culture) ?? vermerk;
    }
}
