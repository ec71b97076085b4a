/*
 * Holds the display texts of the BHKW economics dialog, the numbered choice lists for its
 * selection fields, and the lines that compare the electricity tax share with the rate due for a
 * company type. BhkwWirtschaftlichkeitTexte gives each text a resource default that a caller may
 * overwrite per instance, while BhkwWahlen reads its own private instance for its list labels.
 * Each list is built by Numeriert, so a choice's Nummer equals its position, and NummerZu, WertZu
 * and TextZu translate between that number, the stored value string and the label.
 * StromsteueranteilAnzeige.Zeilen first asks Satz for the rate due and then adds at most one line
 * describing the share recorded in the electricity price.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Texte der BHKW-Wirtschaftlichkeit (<see cref="BhkwWirtschaftlichkeitDialog"/>), auch für die
/// Unternehmensart und den Stromsteueranteil im Parameterdialog; Vorgabe sind die Ressourcentexte
/// <c>BHW_*</c>.
/// </summary>
public sealed class BhkwWirtschaftlichkeitTexte
{
    /// <summary>
    /// Takes its text through BhwTexte.T with a German fallback beside the key, as do the buttons,
    /// the two case labels, the ratio texts and the electricity tax share texts further down.
    /// </summary>
    public string SUnternehmensart { get; set; } = BhwTexte.T("BHW_S_UNTERNEHMENSART", "Unternehmensart:");
    /// <summary>
    /// Most texts read the resource entry directly and become an empty string when that entry is
    /// null.
    /// </summary>
    public string AAnlagenart { get; set; } = Resource.BHW_A_ANLAGENART ?? "";
    public string AAufteilung { get; set; } = Resource.BHW_A_AUFTEILUNG ?? "";
    public string ADeckel { get; set; } = Resource.BHW_A_DECKEL ?? "";
    public string AEigenfall { get; set; } = Resource.BHW_A_EIGENFALL ?? "";
    public string AEnergiesteuer { get; set; } = Resource.BHW_A_ENERGIESTEUER ?? "";
    public string AHilfsBasis { get; set; } = Resource.BHW_A_HILFS_BASIS ?? "";
    public string AHilfsanteil { get; set; } = Resource.BHW_A_HILFSANTEIL ?? "";
    public string AIbn { get; set; } = Resource.BHW_A_IBN ?? "";
    public string AKontingent { get; set; } = Resource.BHW_A_KONTINGENT ?? "";
    public string AKostenanteil { get; set; } = Resource.BHW_A_KOSTENANTEIL ?? "";
    public string AKwkFall1 { get; set; } = Resource.BHW_A_KWK_FALL1 ?? "";
    public string AKwkFall2 { get; set; } = Resource.BHW_A_KWK_FALL2 ?? "";
    public string AKwkFall2Ohne { get; set; } = Resource.BHW_A_KWK_FALL2_OHNE ?? "";
    public string AOhneWahl { get; set; } = Resource.BHW_A_OHNE_WAHL ?? "";
    public string ASatzEigen { get; set; } = Resource.BHW_A_SATZ_EIGEN ?? "";
    public string ASatzEinsp { get; set; } = Resource.BHW_A_SATZ_EINSP ?? "";
    public string AStichtag { get; set; } = Resource.BHW_A_STICHTAG ?? "";
    public string Abbrechen { get; set; } = BhwTexte.T("BHW_BTN_ABBRECHEN", "Abbrechen");
    public string BtnBhkwTarif { get; set; } = Resource.BHW_BTN_BHKW_TARIF ?? "";
    public string BtnVorschlagFeld { get; set; } = Resource.BHW_BTN_VORSCHLAG_FELD ?? "";
    public string EAufteilung { get; set; } = Resource.BHW_E_AUFTEILUNG ?? "";
    public string ENutzungsgrad { get; set; } = Resource.BHW_E_NUTZUNGSGRAD ?? "";
    public string EOhneHerkunft { get; set; } = Resource.BHW_E_OHNE_HERKUNFT ?? "";
    public string EWahl { get; set; } = Resource.BHW_E_WAHL ?? "";
    public string G1 { get; set; } = Resource.BHW_G1 ?? "";
    public string G1b { get; set; } = Resource.BHW_G1B ?? "";
    public string G2 { get; set; } = Resource.BHW_G2 ?? "";
    public string G3 { get; set; } = Resource.BHW_G3 ?? "";
    public string G4 { get; set; } = Resource.BHW_G4 ?? "";
    public string G5 { get; set; } = Resource.BHW_G5 ?? "";
    public string G6 { get; set; } = Resource.BHW_G6 ?? "";
    public string GKohaerenz { get; set; } = Resource.BHW_G_KOHAERENZ ?? "";
    public string HBasis { get; set; } = Resource.BHW_H_BASIS ?? "";
    public string HKessel { get; set; } = Resource.BHW_H_KESSEL ?? "";
    public string HKette1 { get; set; } = Resource.BHW_H_KETTE1 ?? "";
    public string HKette2 { get; set; } = Resource.BHW_H_KETTE2 ?? "";
    public string HOhneLauf { get; set; } = Resource.BHW_H_OHNE_LAUF ?? "";
    public string HerleitungEigen { get; set; } = Resource.BHW_HERLEITUNG_EIGEN ?? "";
    public string HerleitungEinsp { get; set; } = Resource.BHW_HERLEITUNG_EINSP ?? "";
    public string HerleitungKontingent { get; set; } = Resource.BHW_HERLEITUNG_KONTINGENT ?? "";
    public string KLeer { get; set; } = Resource.BHW_K_LEER ?? "";
    public string MsgFehler { get; set; } = Resource.BHW_MSG_FEHLER ?? "";
    public string PAbschlag { get; set; } = Resource.BHW_P_ABSCHLAG ?? "";
    public string PEinspKwk { get; set; } = BhwTexte.T("BHW_P_EINSP_KWK", "Einspeisevergütung KWK:");
    public string PEinspKwkHinweis { get; set; } = Resource.BHW_P_EINSP_KWK_HINWEIS ?? "";
    public string PIbn { get; set; } = Resource.BHW_P_IBN ?? "";
    public string PNurProjektweit { get; set; } = Resource.BHW_P_NUR_PROJEKTWEIT ?? "";
    public string PPauschal { get; set; } = Resource.BHW_P_PAUSCHAL ?? "";
    public string PStichtag { get; set; } = Resource.BHW_P_STICHTAG ?? "";
    public string SHocheffizienz { get; set; } = Resource.BHW_S_HOCHEFFIZIENZ ?? "";
    public string SModus { get; set; } = Resource.BHW_S_MODUS ?? "";
    public string SModusHerleitung { get; set; } = Resource.BHW_S_MODUS_HERLEITUNG ?? "";
    public string SRaeumlich { get; set; } = Resource.BHW_S_RAEUMLICH ?? "";
    public string SSprungHinweis { get; set; } = Resource.BHW_S_SPRUNG_HINWEIS ?? "";
    public string SpAnlage { get; set; } = Resource.BHW_SP_ANLAGE ?? "";
    public string SpAnlagenart { get; set; } = Resource.BHW_SP_ANLAGENART ?? "";
    public string SpBrennstoff { get; set; } = Resource.BHW_SP_BRENNSTOFF ?? "";
    public string SpIbn { get; set; } = Resource.BHW_SP_IBN ?? "";
    public string SpPel { get; set; } = Resource.BHW_SP_PEL ?? "";
    public string SpProjekt { get; set; } = Resource.BHW_SP_PROJEKT ?? "";
    public string SpStichtag { get; set; } = Resource.BHW_SP_STICHTAG ?? "";
    public string SpWahl { get; set; } = Resource.BHW_SP_WAHL ?? "";
    public string Speichern { get; set; } = BhwTexte.T("BHW_BTN_SPEICHERN", "Speichern");
    public string SperrOhneAnlagenart { get; set; } = Resource.BHW_SPERR_OHNE_ANLAGENART ?? "";
    public string SperrOhneEigenfall { get; set; } = Resource.BHW_SPERR_OHNE_EIGENFALL ?? "";
    public string SperrOhnePel { get; set; } = Resource.BHW_SPERR_OHNE_PEL ?? "";
    public string SzEinspKwk { get; set; } = BhwTexte.T("BHW_SZ_EINSP_KWK", "Einspeisevergütung KWK");
    public string Titel { get; set; } = Resource.BHW_TITEL ?? "";
    public string UebArt { get; set; } = Resource.BHW_UEB_ART ?? "";
    public string UebArtHinweis { get; set; } = Resource.BHW_UEB_ART_HINWEIS ?? "";
    /// <summary>
    /// UebAufEnergetisch and UebAufVoll are the plain descriptions AufteilungWirkungen shows when
    /// it finds no usable § 53 preview for the method.
    /// </summary>
    public string UebAufEnergetisch { get; set; } = Resource.BHW_UEB_AUF_ENERGETISCH ?? "";
    public string UebAufVoll { get; set; } = Resource.BHW_UEB_AUF_VOLL ?? "";
    /// <summary>
    /// Receives the ratio of the energetic to the full-fuel quantity, formatted N3, and the
    /// energetic amount.
    /// </summary>
    public string UebAufVorschauEnergetisch { get; set; } = Resource.BHW_UEB_AUF_VORSCHAU_ENERGETISCH ?? "";
    public string UebAufVorschauVoll { get; set; } = Resource.BHW_UEB_AUF_VORSCHAU_VOLL ?? "";
    public string UebBefreiung { get; set; } = Resource.BHW_UEB_BEFREIUNG ?? "";
    /// <summary>
    /// SatzVorschlagText fills {0} with the rate as formatted by KwkgSatzHerkunft.Satz.
    /// </summary>
    public string UebCtKwh { get; set; } = Resource.BHW_UEB_CT_KWH ?? "";
    public string UebEigenfall { get; set; } = Resource.BHW_UEB_EIGENFALL ?? "";
    /// <summary>
    /// UebEs53, UebEs53a, UebEs54 and UebEsKeine are the fallback descriptions EsWirkungen shows
    /// when no preview line matches a choice.
    /// </summary>
    public string UebEs53 { get; set; } = Resource.BHW_UEB_ES_53 ?? "";
    public string UebEs53a { get; set; } = Resource.BHW_UEB_ES_53A ?? "";
    public string UebEs54 { get; set; } = Resource.BHW_UEB_ES_54 ?? "";
    public string UebEsAufteilung { get; set; } = Resource.BHW_UEB_ES_AUFTEILUNG ?? "";
    /// <summary>
    /// Receives the choice label, quantity, rate, unit and amount of one booked energy tax line.
    /// </summary>
    public string UebEsGebucht { get; set; } = Resource.BHW_UEB_ES_GEBUCHT ?? "";
    public string UebEsKeine { get; set; } = Resource.BHW_UEB_ES_KEINE ?? "";
    public string UebEsOhne { get; set; } = Resource.BHW_UEB_ES_OHNE ?? "";
    public string UebEsVorschau { get; set; } = Resource.BHW_UEB_ES_VORSCHAU ?? "";
    /// <summary>
    /// Used only for § 54 lines with a positive base amount, which it shows between the unit and
    /// the amount.
    /// </summary>
    public string UebEsVorschau54 { get; set; } = Resource.BHW_UEB_ES_VORSCHAU_54 ?? "";
    /// <summary>
    /// Wraps a finished preview text as {0} and appends the line's reason as {1}.
    /// </summary>
    public string UebEsVorschauGrund { get; set; } = Resource.BHW_UEB_ES_VORSCHAU_GRUND ?? "";
    /// <summary>
    /// EsVorschauHinweis shows it when the project has a result but no preview line for the chosen
    /// plant.
    /// </summary>
    public string UebEsVorschauOhne { get; set; } = Resource.BHW_UEB_ES_VORSCHAU_OHNE ?? "";
    /// <summary>
    /// VorschauText uses it when the preview line carries no rate, passing only the amount.
    /// </summary>
    public string UebEsVorschauOhneSatz { get; set; } = Resource.BHW_UEB_ES_VORSCHAU_OHNE_SATZ ?? "";
    public string UebEsWahl { get; set; } = Resource.BHW_UEB_ES_WAHL ?? "";
    /// <summary>
    /// The two case labels are read under BHW_FLD_* keys; FallEintraege shows UebFall1 as entry 0
    /// and UebFall2 as entry 1.
    /// </summary>
    public string UebFall1 { get; set; } = BhwTexte.T("BHW_FLD_FALL1", "Ohne Abwärmeabfuhr: der ganze Strom ist KWK-Strom");
    /// <summary>
    /// FallWirkungen fills {0} with the module's net electricity in MWh, formatted N1.
    /// </summary>
    public string UebFall1Menge { get; set; } = Resource.BHW_UEB_FALL1_MENGE ?? "";
    public string UebFall1OhneLauf { get; set; } = Resource.BHW_UEB_FALL1_OHNE_LAUF ?? "";
    public string UebFall2 { get; set; } = BhwTexte.T("BHW_FLD_ABWAERMEABFUHR", "Mit Abwärmeabfuhr: KWK-Strom nach der Stromkennzahl");
    public string UebFall2Formel { get; set; } = Resource.BHW_UEB_FALL2_FORMEL ?? "";
    public string UebFuss { get; set; } = Resource.BHW_UEB_FUSS ?? "";
    public string UebGEnergiest { get; set; } = Resource.BHW_UEB_G_ENERGIEST ?? "";
    public string UebGKwkg { get; set; } = Resource.BHW_UEB_G_KWKG ?? "";
    public string UebGStromst { get; set; } = Resource.BHW_UEB_G_STROMST ?? "";
    /// <summary>
    /// Takes the user value as {0} and the suggestion as {1}; DeckelGilt passes the staggered-cap
    /// wording UebStaffel as {1} instead of a number.
    /// </summary>
    public string UebGiltEigen { get; set; } = Resource.BHW_UEB_GILT_EIGEN ?? "";
    /// <summary>
    /// Used when no suggestion exists, so it receives only the user value.
    /// </summary>
    public string UebGiltEigenOhne { get; set; } = Resource.BHW_UEB_GILT_EIGEN_OHNE ?? "";
    /// <summary>
    /// SigmaGilt returns it when no plant values are loaded or heat removal is off.
    /// </summary>
    public string UebGiltFall1 { get; set; } = Resource.BHW_UEB_GILT_FALL1 ?? "";
    /// <summary>
    /// Returned when the ratio cannot be determined from the user value or the plant powers.
    /// </summary>
    public string UebGiltKeine { get; set; } = Resource.BHW_UEB_GILT_KEINE ?? "";
    public string UebGiltOhne { get; set; } = Resource.BHW_UEB_GILT_OHNE ?? "";
    /// <summary>
    /// Receives the staggered cap formatted N0 as {0} and the year in invariant culture as {1}.
    /// </summary>
    public string UebGiltStaffel { get; set; } = Resource.BHW_UEB_GILT_STAFFEL ?? "";
    /// <summary>
    /// Receives only the suggested value; SigmaGilt also uses it for a ratio computed from the
    /// plant powers.
    /// </summary>
    public string UebGiltVorschlag { get; set; } = Resource.BHW_UEB_GILT_VORSCHLAG ?? "";
    /// <summary>
    /// SigmaHerkunft fills {0} and {1} with the electric and thermal power, each formatted N1.
    /// </summary>
    public string UebHerkunftSigma { get; set; } = BhwTexte.T("BHW_HERL_STROMKENNZAHL", "aus {0} kW elektrisch und {1} kW thermisch");
    public string UebHerkunftSigmaOhne { get; set; } = BhwTexte.T("BHW_HERL_STROMKENNZAHL_OHNE", "ohne thermische Leistung kein Vorschlag");
    public string UebInfo { get; set; } = BhwTexte.T("BHW_UEB_INFO_SAETZE", "Leere Felder folgen dem Vorschlag.");
    public string UebInfoSaetze { get; set; } = Resource.BHW_UEB_INFO_SAETZE ?? "";
    public string UebKnopf { get; set; } = BhwTexte.T("BHW_UEB_KNOPF_ANLAGE", "Sätze und Steuern …");
    public string UebKnopfSteuern { get; set; } = Resource.BHW_UEB_KNOPF_STEUERN ?? "";
    public string UebKwkStrom { get; set; } = Resource.BHW_UEB_KWK_STROM ?? "";
    public string UebLeerVorschlag { get; set; } = Resource.BHW_UEB_LEER_VORSCHLAG ?? "";
    public string UebModus { get; set; } = Resource.BHW_UEB_MODUS ?? "";
    public string UebModusAusweis { get; set; } = Resource.BHW_UEB_MODUS_AUSWEIS ?? "";
    public string UebModusErloes { get; set; } = Resource.BHW_UEB_MODUS_ERLOES ?? "";
    public string UebScope { get; set; } = Resource.BHW_UEB_SCOPE ?? "";
    public string UebScopeAnlage { get; set; } = Resource.BHW_UEB_SCOPE_ANLAGE ?? "";
    public string UebScopeProjekt { get; set; } = Resource.BHW_UEB_SCOPE_PROJEKT ?? "";
    public string UebSigma { get; set; } = BhwTexte.T("BHW_FLD_STROMKENNZAHL", "Stromkennzahl");
    public string UebSpEigen { get; set; } = Resource.BHW_UEB_SP_EIGEN ?? "";
    public string UebSpGilt { get; set; } = Resource.BHW_UEB_SP_GILT ?? "";
    public string UebSpGroesse { get; set; } = Resource.BHW_UEB_SP_GROESSE ?? "";
    public string UebSpHerkunft { get; set; } = Resource.BHW_UEB_SP_HERKUNFT ?? "";
    public string UebSpVorschlag { get; set; } = Resource.BHW_UEB_SP_VORSCHLAG ?? "";
    public string UebStGebucht { get; set; } = Resource.BHW_UEB_ST_GEBUCHT ?? "";
    /// <summary>
    /// Serves as the origin text when the catalogue gives no cap entry, and as the comparison term
    /// in DeckelGilt.
    /// </summary>
    public string UebStaffel { get; set; } = Resource.BHW_UEB_STAFFEL ?? "";
    public string UebTitel { get; set; } = Resource.BHW_UEB_TITEL ?? "";
    public string UebUa { get; set; } = Resource.BHW_UEB_UA ?? "";
    public string UebUaKein { get; set; } = Resource.BHW_UEB_UA_KEIN ?? "";
    public string UebUaLand { get; set; } = Resource.BHW_UEB_UA_LAND ?? "";
    public string UebUaProd { get; set; } = Resource.BHW_UEB_UA_PROD ?? "";
    public string UebUebernehmen { get; set; } = Resource.BHW_UEB_UEBERNEHMEN ?? "";
    /// <summary>
    /// KontingentVorschlagText fills it with the suggested quota hours formatted N0.
    /// </summary>
    public string UebVbh { get; set; } = Resource.BHW_UEB_VBH ?? "";
    public string UebWirkung { get; set; } = Resource.BHW_UEB_WIRKUNG ?? "";
    /// <summary>
    /// {0} is the year, written in invariant culture without a format so it shows no group
    /// separator; the KWKG and energy tax previews put it in front of each line.
    /// </summary>
    public string UebWirkungJahr1 { get; set; } = Resource.BHW_UEB_WIRKUNG_JAHR1 ?? "";
    /// <summary>
    /// Receives, in order, the paid hours, the electric full-load hours, the cap, the factor and
    /// the scaled annual amount.
    /// </summary>
    public string UebWirkungKwkg { get; set; } = Resource.BHW_UEB_WIRKUNG_KWKG ?? "";
    /// <summary>
    /// Receives seven values: feed-in quantity and rate, the factor, self-use quantity and rate,
    /// then the feed-in and self-use shares.
    /// </summary>
    public string UebWirkungKwkgFormel { get; set; } = Resource.BHW_UEB_WIRKUNG_KWKG_FORMEL ?? "";
    /// <summary>
    /// Shown after the year prefix when there is no proof, no positive electric full-load hours, or
    /// no result for the project.
    /// </summary>
    public string UebWirkungOhneLauf { get; set; } = Resource.BHW_UEB_WIRKUNG_OHNE_LAUF ?? "";
    public string UebZDeckel { get; set; } = Resource.BHW_UEB_Z_DECKEL ?? "";
    public string UebZEigen { get; set; } = Resource.BHW_UEB_Z_EIGEN ?? "";
    public string UebZEinsp { get; set; } = Resource.BHW_UEB_Z_EINSP ?? "";
    public string UebZKontingent { get; set; } = Resource.BHW_UEB_Z_KONTINGENT ?? "";
    public string VOhneLauf { get; set; } = Resource.BHW_V_OHNE_LAUF ?? "";
    public string VOhneRubrik { get; set; } = BhwTexte.T("BHW_G6_OHNE_RUBRIK", "Keine Kennzahlen");
    public string VStand { get; set; } = Resource.BHW_V_STAND ?? "";
    public string WAusschreibung { get; set; } = Resource.BHW_W_AUSSCHREIBUNG ?? "";
    public string WHeizoel { get; set; } = Resource.BHW_W_HEIZOEL ?? "";
    public string WStromsteuer { get; set; } = Resource.BHW_W_STROMSTEUER ?? "";
    /// <summary>
    /// These three labels feed BhkwWahlen.Unternehmensart through its private text instance.
    /// </summary>
    public string UaKein { get; set; } = BhwTexte.T("BHW_W_UA_KEIN", "kein produzierendes Gewerbe");
    public string UaProd { get; set; } = BhwTexte.T("BHW_W_UA_PROD", "produzierendes Gewerbe");
    public string UaLand { get; set; } = BhwTexte.T("BHW_W_UA_LAND", "Land- und Forstwirtschaft");
    /// <summary>Mit dem Platzhalter {0} für den Satz in ct/kWh.</summary>
    public string StAnteilSatzRegel { get; set; } = BhwTexte.T("BHW_S_STANTEIL_SATZ_REGEL", "Stromsteuer im Regelfall: {0} ct/kWh");
    /// <summary>Mit dem Platzhalter {0} für den Satz in ct/kWh.</summary>
    public string StAnteilSatzReduziert { get; set; } = BhwTexte.T("BHW_S_STANTEIL_SATZ_REDUZIERT", "Ermäßigte Stromsteuer (§ 9b StromStG): {0} ct/kWh");
    /// <summary>
    /// Shown when the price is readable, has a carrier and is active but records no rate; Zeilen
    /// marks it as deviating.
    /// </summary>
    public string StAnteilKeiner { get; set; } = BhwTexte.T("BHW_S_STANTEIL_KEINER", "Kein Stromsteueranteil im Strompreis erfasst.");
    public string StAnteilNichtLesbar { get; set; } = BhwTexte.T("BHW_S_STANTEIL_NICHT_LESBAR", "Der Stromsteueranteil des Strompreises ist nicht lesbar.");
    /// <summary>
    /// The missing-carrier and inactive texts carry no coherence state, so they display as plain
    /// derivation lines.
    /// </summary>
    public string StAnteilKeinTraeger { get; set; } = BhwTexte.T("BHW_S_STANTEIL_KEIN_TRAEGER", "Das Projekt führt keinen Stromträger.");
    public string StAnteilInaktiv { get; set; } = BhwTexte.T("BHW_S_STANTEIL_INAKTIV", "Die Stromsteuer ist im Strompreis nicht aktiv.");
    /// <summary>Mit dem Platzhalter {0} für den erfassten Anteil in ct/kWh.</summary>
    public string StAnteilErfasst { get; set; } = BhwTexte.T("BHW_S_STANTEIL_ERFASST", "Im Strompreis erfasst: {0} ct/kWh");
    /// <summary>
    /// Appended after the recorded share when it lies within 0.005 ct of the rate due.
    /// </summary>
    public string StAnteilPasst { get; set; } = BhwTexte.T("BHW_S_STANTEIL_PASST", "passt zur Unternehmensart");
    /// <summary>Mit dem Platzhalter {0} für den Satz der Unternehmensart in ct/kWh.</summary>
    public string StAnteilAbweichend { get; set; } = BhwTexte.T("BHW_S_STANTEIL_ABWEICHEND", "weicht vom Satz der Unternehmensart ({0} ct/kWh) ab");
}

/// <summary>Die Auswahllisten der BHKW-Wirtschaftlichkeit und ihre Abbildung auf die gespeicherten Werte.</summary>
public static class BhkwWahlen
{
    /// <summary>
    /// A private instance created once when the class is first used, so texts changed on a dialog's
    /// own instance do not reach these lists.
    /// </summary>
    private static readonly BhkwWirtschaftlichkeitTexte T = new();

    /// <summary>Die Unternehmensarten (Vorgabe KEIN_PROD_GEWERBE).</summary>
    public static IReadOnlyList<Steuerwahl> Unternehmensart() => Numeriert(
        new Steuerwahl("KEIN_PROD_GEWERBE", T.UaKein),
        new Steuerwahl("PROD_GEWERBE", T.UaProd),
        new Steuerwahl("LAND_FORSTWIRTSCHAFT", T.UaLand));

    /// <summary>Die Anlagenarten nach KWKG; zuerst die leere Wahl (keine Angabe oder, mit
    /// <paramref name="mitProjektwert"/>, der Wert des Projekts).</summary>
    public static IReadOnlyList<Steuerwahl> Anlagenart(bool mitProjektwert) => Numeriert(
        Leer(mitProjektwert, "BHW_W_ART_LEER", "keine Angabe"),
        new Steuerwahl("NEU", BhwTexte.T("BHW_W_ART_NEU", "neue Anlage")),
        new Steuerwahl("MODERNISIERUNG", BhwTexte.T("BHW_W_ART_MOD", "modernisierte Anlage")),
        new Steuerwahl("NACHRUESTUNG", BhwTexte.T("BHW_W_ART_NACH", "nachgerüstete Anlage")));

    /// <summary>Die Tatbestände des geförderten selbst verbrauchten KWK-Stroms; zuerst die leere Wahl.</summary>
    public static IReadOnlyList<Steuerwahl> Eigenfall(bool mitProjektwert) => Numeriert(
        Leer(mitProjektwert, "BHW_W_OFFEN", "offen"),
        new Steuerwahl("KEINER", BhwTexte.T("BHW_W_FALL_KEINER", "kein Tatbestand")),
        new Steuerwahl("NR1", BhwTexte.T("BHW_W_FALL_NR1", "Tatbestand Nr. 1")),
        new Steuerwahl("NR2", BhwTexte.T("BHW_W_FALL_NR2", "Tatbestand Nr. 2")),
        new Steuerwahl("NR3", BhwTexte.T("BHW_W_FALL_NR3", "Tatbestand Nr. 3")));

    /// <summary>Die Energiesteuerentlastung; an der Anlage zuerst „wie im Projekt“ (leer).</summary>
    public static IReadOnlyList<Steuerwahl> Energiesteuer(bool mitProjektwert) => Numeriert(
        MitProjektwert(mitProjektwert,
            new Steuerwahl("KEINE", BhwTexte.T("BHW_W_ES_KEINE", "keine Entlastung")),
            new Steuerwahl("PARAGRAF_53", BhwTexte.T("BHW_W_ES_53", "§ 53 EnergieStG")),
            new Steuerwahl("PARAGRAF_53A", BhwTexte.T("BHW_W_ES_53A", "§ 53a EnergieStG")),
            new Steuerwahl("PARAGRAF_54", BhwTexte.T("BHW_W_ES_54", "§ 54 EnergieStG"))));

    /// <summary>Die Aufteilung des Brennstoffs; an der Anlage zuerst „wie im Projekt“ (leer).</summary>
    public static IReadOnlyList<Steuerwahl> Aufteilung(bool mitProjektwert) => Numeriert(
        MitProjektwert(mitProjektwert,
            new Steuerwahl("VOLLER_BRENNSTOFF", BhwTexte.T("BHW_W_AUF_VOLL", "voller Brennstoff")),
            new Steuerwahl("ENERGETISCH", BhwTexte.T("BHW_W_AUF_ENERGETISCH", "energetische Aufteilung"))));

    /// <summary>Wie die Stromsteuerbefreiung geführt wird (Vorgabe AUSWEIS).</summary>
    public static IReadOnlyList<Steuerwahl> Befreiungsmodus() => Numeriert(
        new Steuerwahl("AUSWEIS", BhwTexte.T("BHW_W_MODUS_AUSWEIS", "als Ausweiszeile")),
        new Steuerwahl("ERLOES", BhwTexte.T("BHW_W_MODUS_ERLOES", "als Erlös")));

    /// <summary>
    /// The empty value stands for no choice; its label is the project-value wording for a plant
    /// list, otherwise the field's own key and fallback.
    /// </summary>
    private static Steuerwahl Leer(bool mitProjektwert, string schluessel, string rueckfall) =>
        new("", mitProjektwert ? BhwTexte.T("BHW_W_PROJEKTWERT", "wie im Projekt") : BhwTexte.T(schluessel, rueckfall));

    /// <summary>
    /// Prepends the project-value entry only for plant lists, which shifts every position: with it
    /// KEINE becomes number 1, without it number 0.
    /// </summary>
    private static Steuerwahl[] MitProjektwert(bool mitProjektwert, params Steuerwahl[] wahlen) =>
        mitProjektwert ? [new Steuerwahl("", BhwTexte.T("BHW_W_PROJEKTWERT", "wie im Projekt")), .. wahlen] : wahlen;

    /// <summary>Vergibt jeder Wahl ihre Position als Nummer.</summary>
    private static IReadOnlyList<Steuerwahl> Numeriert(params Steuerwahl[] wahlen) =>
        wahlen.Select((w, i) => w with { Nummer = i }).ToList();

    /// <summary>Die Einträge eines Auswahlfelds: die Nummer als Kennung, der Text als Anzeige.</summary>
    public static IReadOnlyList<(int Id, string Name)> Eintraege(IReadOnlyList<Steuerwahl> wahlen)
        => wahlen.Select(w => (w.Nummer, w.Text)).ToList();

    /// <summary>Die Nummer eines Werts (Groß-/Kleinschreibung egal); <c>null</c> für einen unbekannten.</summary>
    public static int? NummerZu(IReadOnlyList<Steuerwahl> wahlen, string? wert)
    {
        // Null input counts as an empty string and is trimmed, so in lists that start with an
        // empty value, null and blanks map to number 0; the first match wins. TextZu indexes the
        // list with the returned number, which holds because Numeriert makes each number its
        // position.
        for (int i = 0; i < wahlen.Count; i++)
            if (string.Equals(wahlen[i].Wert, (wert ?? "").Trim(), StringComparison.OrdinalIgnoreCase)) return wahlen[i].Nummer;
        // An unknown value, and null in a list without an empty entry, yields null; TextZu then
        // shows the raw value.
        return null;
    }

    /// <summary>Der Wert zu einer Nummer; ohne passende Nummer leer.</summary>
    public static string WertZu(IReadOnlyList<Steuerwahl> wahlen, int? nummer)
        => nummer is int n ? wahlen.FirstOrDefault(w => w.Nummer == n)?.Wert ?? "" : "";

    /// <summary>Der Text zu einem Wert; ein unbekannter Wert zeigt sich selbst.</summary>
    public static string TextZu(IReadOnlyList<Steuerwahl> wahlen, string? wert)
        => NummerZu(wahlen, wert) is int n ? wahlen[n].Text : wert ?? "";
}

/// <summary>Eine Zeile der Stromsteueranteil-Anzeige; mit Zustand als Kohärenzzeile, ohne als Herleitung.</summary>
public sealed record StromsteueranteilZeile(string Text, KohaerenzZustand? Zustand);

/// <summary>
/// Die Zeilen zum Stromsteueranteil: der Satz, der der Unternehmensart zusteht (ermäßigt für das
/// produzierende Gewerbe und die Land- und Forstwirtschaft nach § 9b StromStG, sonst der
/// Regelsatz), und wie der im Strompreis erfasste Anteil dazu steht.
/// </summary>
public static class StromsteueranteilAnzeige
{
    /// <summary>
    /// Der Satz der Unternehmensart in ct/kWh: der Wert des Gesetzeskatalogs im Jahr
    /// (<c>STROMSTEUER_REDUZIERT</c> bzw. <c>STROMSTEUER_REGEL</c>), sonst die Vorgabe des
    /// Strompreismodells.
    /// </summary>
    public static double Satz(string? unternehmensart, int jahr, Func<string, int, GesetzParameter>? katalog, out bool reduziert)
    {
        // Only the exact, case-sensitive values PROD_GEWERBE and LAND_FORSTWIRTSCHAFT select the
        // reduced rate; null and any other value give the regular rate.
        reduziert = string.Equals(unternehmensart, "PROD_GEWERBE", StringComparison.Ordinal)
            || string.Equals(unternehmensart, "LAND_FORSTWIRTSCHAFT", StringComparison.Ordinal);
        // With no catalogue, or a null entry for the key and year, the value stays null; an
        // exception thrown by the catalogue is not caught here.
        double? wert = katalog?.Invoke(reduziert ? "STROMSTEUER_REDUZIERT" : "STROMSTEUER_REGEL", jahr)?.Wert;
        // The fallback comes from the price model's constants, so the method always returns a
        // number.
        return wert ?? (reduziert ? StrompreisZerlegungModel.STROMSTEUER_REDUZIERT : StrompreisZerlegungModel.STROMSTEUER_REGELFALL);
    }

    /// <summary>
    /// Returns the rate line first and then, given a stand, exactly one line on the recorded share;
    /// each check below returns early, so their order decides which message wins when several
    /// apply.
    /// </summary>
    public static IReadOnlyList<StromsteueranteilZeile> Zeilen(StromsteueranteilStand? stand, string? unternehmensart, int jahr,
        Func<string, int, GesetzParameter>? katalog, BhkwWirtschaftlichkeitTexte t, System.Globalization.CultureInfo kultur)
    {
        var zeilen = new List<StromsteueranteilZeile>();
        // The out flag picks the wording of the first line, and the formatted rate is reused in
        // the deviation text.
        double satz = Satz(unternehmensart, jahr, katalog, out bool reduziert);
        string satzText = satz.ToString("N2", kultur);
        // The rate line has no coherence state and so shows as a derivation line.
        zeilen.Add(new(string.Format(kultur, reduziert ? t.StAnteilSatzReduziert : t.StAnteilSatzRegel, satzText), null));
        // Without a state there is nothing to compare.
        if (stand is null) return zeilen;
        // An unreadable price is checked first and counted as deviating, before carrier or
        // activity are looked at.
        if (!stand.Lesbar) { zeilen.Add(new(t.StAnteilNichtLesbar, KohaerenzZustand.Abweichend)); return zeilen; }
        if (!stand.HatTraeger) { zeilen.Add(new(t.StAnteilKeinTraeger, null)); return zeilen; }
        if (!stand.Aktiv) { zeilen.Add(new(t.StAnteilInaktiv, null)); return zeilen; }
        // An active price without a recorded rate is flagged as deviating, unlike the two neutral
        // cases before it.
        if (stand.SatzCt is not double erfasst) { zeilen.Add(new(t.StAnteilKeiner, KohaerenzZustand.Abweichend)); return zeilen; }
        // Values within half a hundredth of a cent count as matching: a rate of 1.537 against a
        // recorded 1.54 differs by 0.003 and passes, while 1.53 against 1.54 differs by 0.01 and
        // deviates.
        bool passt = Math.Abs(erfasst - satz) < 0.005;
        // The recorded share and the verdict share one line joined by a middle dot, and the line's
        // state follows the same comparison.
        zeilen.Add(new(string.Format(kultur, t.StAnteilErfasst, erfasst.ToString("N2", kultur)) + " · "
            + (passt ? t.StAnteilPasst : string.Format(kultur, t.StAnteilAbweichend, satzText)),
            passt ? KohaerenzZustand.Stimmig : KohaerenzZustand.Abweichend));
        return zeilen;
    }
}
