/*
 * Holds the display texts for a dialog, plus three immutable records that carry heat-pump data
 * between that dialog and its callers. KopplungWrgTexte fills each text property from the resource
 * class when an instance is constructed, apart from the unit strings, which are literals.
 * KuehlWaermepumpeZeile is one row of cooling data, with nullable fields for values that may be
 * absent. KuehlWpUebernahme reports the outcome of a takeover request, and its Hinweis defaults to
 * null. WaermepumpeAnlagegaben pairs a dictionary of values with a Func<string> writer, and its
 * static Leer instance is created once and returned on every access. Because record equality
 * compares the dictionary and the delegate by reference, two instances with equal contents but
 * different objects are not equal.
 */
using System;
using System.Collections.Generic;
using EPOS.UI.Dialoge.Erzeuger;



namespace EPOS.UI.Dialoge.Erzeuger
{
        /// <summary>Texte für den Dialog zur Kopplung mit Wärmerückgewinnung</summary>
        public sealed class KopplungWrgTexte
        {
            /// <summary>
            /// Property initializers run on every construction, so each new instance reads the
            /// resource values again. The setters let a caller override any single text on one
            /// instance without touching the shared resources.
            /// </summary>
            public string Titel              { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_TITEL;
            public string Einleitung         { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_EINLEITUNG;
            /// <summary>
            /// The Label properties and their Erl counterparts form pairs, one short caption and
            /// one longer explanation, and each pair comes from two separate resource keys.
            /// </summary>
            public string LabelGrenzleistungszahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_GRENZLEISTUNGSZAHL;
            public string GrenzleistungszahlErl   { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_GRENZLEISTUNGSZAHL_ERL;
            public string LabelHochdruck     { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_HOCHDRUCK;
            public string HochdruckErl       { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_HOCHDRUCK_ERL;
            public string VorgabeHochdruck   { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_VORGABE_HOCHDRUCK;
            public string LabelLeistung      { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_LEISTUNG;
            public string VorgabeLeistung    { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_VORGABE_LEISTUNG;
            public string LeistungErl        { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_LEISTUNG_ERL;
            /// <summary>
            /// The three Vorschlag texts are separate properties, so the texts for a proposal, for
            /// no proposal and for taking it over can each be replaced on their own.
            /// </summary>
            public string Vorschlag          { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_VORSCHLAG;
            public string VorschlagKeiner    { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_VORSCHLAG_KEINER;
            public string VorschlagUebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_VORSCHLAG_UEBERNEHMEN;
            public string LabelUeberschuss   { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_UEBERSCHUSS;
            public string UeberschussLuft    { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_UEBERSCHUSS_LUFT;
            public string UeberschussLuftErl { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_UEBERSCHUSS_LUFT_ERL;
            public string UeberschussSpeicher    { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_UEBERSCHUSS_SPEICHER;
            public string UeberschussSpeicherErl { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_UEBERSCHUSS_SPEICHER_ERL;
            public string HinweisSystemvariante  { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_HINWEIS_SYSTEMVARIANTE;
            public string VorschauErl        { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_VORSCHAU_ERL;
            /// <summary>
            /// All five Spalte properties are read from the resource class, like every text above
            /// them.
            /// </summary>
            public string SpalteLuft         { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_SPALTE_LUFT;
            public string SpalteHochdruck    { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_SPALTE_HOCHDRUCK;
            public string SpalteEer          { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_SPALTE_EER;
            public string SpalteWaerme       { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_SPALTE_WAERME;
            public string SpalteArt          { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMK_WRG_SPALTE_ART;
            /// <summary>
            /// Unlike the rest, which use the KMK_WRG_ keys, this default comes from the
            /// RKW_VORGABE key.
            /// </summary>
            public string Vorgabe            { get; set; } = WindowsFormsApplication1.MyResource.Resource.RKW_VORGABE;
            /// <summary>
            /// The units bar, kW and °C are literals rather than resource lookups, so changing the
            /// resources leaves them unchanged. Only assigning the property on an instance replaces
            /// them.
            /// </summary>
            public string EinheitBar         { get; set; } = "bar";
            public string EinheitKw          { get; set; } = "kW";
            public string EinheitGradC       { get; set; } = "°C";
        }

/// <summary>Eine reversible Wärmepumpe mit ihren Kühldaten.</summary>
public sealed record KuehlWaermepumpeZeile(
    int     IdWp,
    int?    IdStamm,
    string  Bezeichner,
    string  Firma,
    string  Quelle,
    int     Anlagen,
    int?    Rang,
    double? KuehlleistungKw,
    double? Eer,
    int?    KuehlVorlauf,
    string  Kuehltraeger,
    bool    EigenerZaehler,
    string  Zulaessigkeit);

/// <summary>Ergebnis einer WP-Übernahmeanfrage.</summary>
public sealed record KuehlWpUebernahme(
    bool   Ok,
    int    IdWp,
    string Bezeichner,
    bool   SchonImProjekt,
    string Meldung,
    object Merker,
    string? Hinweis = null);

/// <summary>Anlagengaben einer Wärmepumpe.</summary>
public sealed record WaermepumpeAnlagegaben(
    int    IdAnlage,
    string Bezeichner,
    IReadOnlyDictionary<string, object> Gaben,
    Func<string> Schreiben)
{
    /// <summary>Ohne Wärmepumpe: keine Anlage, keine Gaben, Schreiben meldet nichts.</summary>
    public static WaermepumpeAnlagegaben Leer { get; } =
        new(0, "", new Dictionary<string, object>(), () => "");
}


}
