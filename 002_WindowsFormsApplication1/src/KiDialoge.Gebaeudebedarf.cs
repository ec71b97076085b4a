/*
 * Builds the AI-facing descriptions of three input masks: building demand, building type and the
 * building-material catalogue. Each private factory returns a new KiDialog on every call, built
 * from a form name, a title text, an ordered array of KiDialogFeld entries and the mask's buttons.
 * Each field pairs a short key with a dotted path into a matching KiSicht object, a name and
 * explanation text, a KiParameterTyp, an optional unit, and a flag. Named arguments add extra
 * settings: read-only marking for the computed demand results, zone grouping for the Zonen[]
 * fields, an hourly number series for the type curve, and minimum/maximum bounds for the material
 * values. The ladestand field is shared by two masks and built by one helper.
 */
using KiKern;

namespace WindowsFormsApplication1;

/// <summary>
/// Beschreibungen der Masken fuer die KI: Felder mit Pfad, Typ, Einheit und Knoepfe.
/// </summary>
public static partial class KiDialoge
{
    /// <summary>
    /// Passed as wirkungsbereich to each of the four zone fields, and to no other field in these
    /// masks. Those four are the only paths here that go through the GebaeudeBedarfKiSicht.Zonen[]
    /// list. Because they share this one constant, the four values stay identical, and changing the
    /// text here changes all four at once. A field added later under Zonen[] would need the same
    /// argument to be grouped with them. The constant is private to the class, though other parts
    /// of this partial class can still use it.
    /// </summary>
    private const string WIRKUNGSKENNZEICHEN = "Kennzeichen";

    /// <summary>Maske Gebaeude-Bedarf (Lastrechnung).</summary>
    private static KiDialog GebaeudeBedarf() => new(
        "Form_Gebaeude_Bedarf",
        KiDialogTexte.MaskeGebaeudeBedarf,
        new KiDialogFeld[]
        {
            new("einheit", "GebaeudeBedarfKiSicht.Einheit",
                KiDialogTexte.GebbEinheitName, KiParameterTyp.REFERENZ, KiDialogTexte.GebbEinheitErl, null, false),
            new("sortiert", "GebaeudeBedarfKiSicht.Sortiert",
                KiDialogTexte.GebbSortiertName, KiParameterTyp.JANEIN, KiDialogTexte.GebbSortiertErl, null, false),
            new("diagramm", "GebaeudeBedarfKiSicht.Diagramm",
                KiDialogTexte.GebbDiagrammName, KiParameterTyp.REFERENZ, KiDialogTexte.GebbDiagrammErl, null, true),
            new("gebaeude", "GebaeudeBedarfKiSicht.Gebaeude",
                KiDialogTexte.GebbGebaeudeName, KiParameterTyp.TEXT, KiDialogTexte.GebbGebaeudeErl, null, true,
                wirkungSchreibgeschuetzt: true),
            new("heizwaerme", "GebaeudeBedarfKiSicht.HeizwaermeMwh",
                KiDialogTexte.GebbHeizwaermeName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbHeizwaermeErl, "MWh/a", true,
                wirkungSchreibgeschuetzt: true),
            new("max_last", "GebaeudeBedarfKiSicht.MaxLastKw",
                KiDialogTexte.GebbMaxLastName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbMaxLastErl, "kW", true,
                wirkungSchreibgeschuetzt: true),
            new("vollbenutzungsstunden", "GebaeudeBedarfKiSicht.VollbenutzungsstundenH",
                KiDialogTexte.GebbVollbenutzungName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbVollbenutzungErl, "h/a", true,
                wirkungSchreibgeschuetzt: true),
            new("sommerlueftungsstunden", "GebaeudeBedarfKiSicht.SommerlueftungsstundenH",
                KiDialogTexte.GebbSommerlueftungName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbSommerlueftungErl, "h/a", true,
                wirkungSchreibgeschuetzt: true),
            new("nachtauskuehlstunden", "GebaeudeBedarfKiSicht.NachtauskuehlstundenH",
                KiDialogTexte.GebbNachtauskuehlungName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbNachtauskuehlungErl, "h/a", true,
                wirkungSchreibgeschuetzt: true),
            new("ak3_durchlaeufe_mittel", "GebaeudeBedarfKiSicht.Ak3DurchlaeufeMittel",
                KiDialogTexte.GebbAk3DurchlaeufeMittelName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAk3Erl, null, true,
                wirkungSchreibgeschuetzt: true),
            new("ak3_durchlaeufe_max", "GebaeudeBedarfKiSicht.Ak3DurchlaeufeMax",
                KiDialogTexte.GebbAk3DurchlaeufeMaxName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAk3Erl, null, true,
                wirkungSchreibgeschuetzt: true),
            new("ak3_fallwechsel", "GebaeudeBedarfKiSicht.Ak3Fallwechsel",
                KiDialogTexte.GebbAk3FallwechselName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAk3Erl, null, true,
                wirkungSchreibgeschuetzt: true),
            new("ak3_schranke_stunden", "GebaeudeBedarfKiSicht.Ak3SchrankeStundenH",
                KiDialogTexte.GebbAk3SchrankeName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAk3Erl, "h/a", true,
                wirkungSchreibgeschuetzt: true),
            new("ak3_speicher_leer_stunden", "GebaeudeBedarfKiSicht.Ak3SpeicherLeerStundenH",
                KiDialogTexte.GebbAk3SpeicherLeerName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAk3Erl, "h/a", true,
                wirkungSchreibgeschuetzt: true),
            new("ak3_restbedarf_stunden", "GebaeudeBedarfKiSicht.Ak3RestbedarfStundenH",
                KiDialogTexte.GebbAk3RestbedarfName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAk3Erl, "h/a", true,
                wirkungSchreibgeschuetzt: true),
            new("ak3_rueckstufe", "GebaeudeBedarfKiSicht.Ak3Rueckstufe",
                KiDialogTexte.GebbAk3RueckstufeName, KiParameterTyp.TEXT, KiDialogTexte.GebbAk3RueckstufeErl, null, true,
                wirkungSchreibgeschuetzt: true),
            new("aufheiz_zustand", "GebaeudeBedarfKiSicht.AufheizZustand",
                KiDialogTexte.GebbAufhZustandName, KiParameterTyp.TEXT, KiDialogTexte.GebbAufhZustandErl, null, true,
                wirkungSchreibgeschuetzt: true),
            new("aufheizzeit_max", "GebaeudeBedarfKiSicht.AufheizzeitMaxH",
                KiDialogTexte.GebbAufhZeitName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAufhZeitErl, "h", true,
                wirkungSchreibgeschuetzt: true),
            new("aufheiz_aussen", "GebaeudeBedarfKiSicht.AufheizAussenC",
                KiDialogTexte.GebbAufhAussenName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAufhAussenErl, "°C", true,
                wirkungSchreibgeschuetzt: true),
            new("aufheizleistung", "GebaeudeBedarfKiSicht.AufheizLeistungKw",
                KiDialogTexte.GebbAufhLeistungName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAufhLeistungErl, "kW", true,
                wirkungSchreibgeschuetzt: true),
            new("aufheiz_quelle", "GebaeudeBedarfKiSicht.AufheizQuelle",
                KiDialogTexte.GebbAufhQuelleName, KiParameterTyp.TEXT, KiDialogTexte.GebbAufhQuelleErl, null, true,
                wirkungSchreibgeschuetzt: true),
            new("aufheiztage", "GebaeudeBedarfKiSicht.Aufheiztage",
                KiDialogTexte.GebbAufhTageName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAufhTageErl, null, true,
                wirkungSchreibgeschuetzt: true),
            new("aufheizstunden", "GebaeudeBedarfKiSicht.AufheizstundenH",
                KiDialogTexte.GebbAufhStundenName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAufhStundenErl, "h", true,
                wirkungSchreibgeschuetzt: true),
            new("aufheizzeit_laengste", "GebaeudeBedarfKiSicht.AufheizzeitLaengsteH",
                KiDialogTexte.GebbAufhLaengsteName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAufhLaengsteErl, "h", true,
                wirkungSchreibgeschuetzt: true),
            new("kappungsstunden", "GebaeudeBedarfKiSicht.KappungsstundenH",
                KiDialogTexte.GebbAufhKappungName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAufhKappungErl, "h", true,
                wirkungSchreibgeschuetzt: true),
            new("auslegungsgroesse", "GebaeudeBedarfKiSicht.AuslegungsgroesseKw",
                KiDialogTexte.GebbAuslegungName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAuslegungErl, "kW", true,
                wirkungSchreibgeschuetzt: true),
            new("auslegungsheizlast", "GebaeudeBedarfKiSicht.AuslegungsheizlastKw",
                KiDialogTexte.GebbAuslegungsheizlastName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAuslegungsheizlastErl, "kW", true,
                wirkungSchreibgeschuetzt: true),
            new("aufheizzuschlag", "GebaeudeBedarfKiSicht.AufheizzuschlagKw",
                KiDialogTexte.GebbAufheizzuschlagName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbAufheizzuschlagErl, "kW", true,
                wirkungSchreibgeschuetzt: true),
            new("zone", "GebaeudeBedarfKiSicht.Zonen[].Zonenname",
                KiDialogTexte.GebbZoneName, KiParameterTyp.TEXT, KiDialogTexte.GebbZoneErl, null, false,
                wirkungsbereich: WIRKUNGSKENNZEICHEN, wirkungSchreibgeschuetzt: true),
            new("zone_vorlauf", "GebaeudeBedarfKiSicht.Zonen[].VorlaufMittelC",
                KiDialogTexte.GebbZoneVorlaufName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbZoneVorlaufErl, "°C", true,
                wirkungsbereich: WIRKUNGSKENNZEICHEN, wirkungSchreibgeschuetzt: true),
            new("zone_ruecklauf", "GebaeudeBedarfKiSicht.Zonen[].RuecklaufMittelC",
                KiDialogTexte.GebbZoneRuecklaufName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbZoneRuecklaufErl, "°C", true,
                wirkungsbereich: WIRKUNGSKENNZEICHEN, wirkungSchreibgeschuetzt: true),
            new("zone_uebergabe_begrenzt", "GebaeudeBedarfKiSicht.Zonen[].UebergabeBegrenztH",
                KiDialogTexte.GebbZoneBegrenztName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.GebbZoneBegrenztErl, "h/a", true,
                wirkungsbereich: WIRKUNGSKENNZEICHEN, wirkungSchreibgeschuetzt: true)
        },
        new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk) });

    /// <summary>Maske Gebaeudetyp — Typ, Kurve, Beschreibung, Stundenwerte und Ladestand.</summary>
    private static KiDialog Gebaeudetyp() => new(
        "Form_EingGebTyp",
        KiDialogTexte.MaskeGebaeudetyp,
        new[]
        {
            new KiDialogFeld("typ", "GebaeudetypKiSicht.Typ",
                KiDialogTexte.GtypTypName, KiParameterTyp.REFERENZ, KiDialogTexte.GtypTypErl, null, true),
            new KiDialogFeld("kurve", "GebaeudetypKiSicht.Kurve",
                KiDialogTexte.GtypKurveName, KiParameterTyp.REFERENZ, KiDialogTexte.GtypKurveErl, null, true),
            new KiDialogFeld("beschreibung", "GebaeudetypKiSicht.Beschreibung",
                KiDialogTexte.GtypBeschreibungName, KiParameterTyp.TEXT, KiDialogTexte.GtypBeschreibungErl, null, true),
            new KiDialogFeld("stundenwerte", "GebaeudetypKiSicht.Stundenwerte",
                KiDialogTexte.GtypStundenwerteName, KiParameterTyp.ZAHLENREIHE, KiDialogTexte.GtypStundenwerteErl, null, false,
                zahlenreihe: KiZahlenreihen.Stunden()),
            Ladestandfeld("GebaeudetypKiSicht.")
        },
        new[] { new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern), new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden) });

    /// <summary>
    /// Builds the ladestand field that Gebaeudetyp and BaustoffKatalog each place last in their
    /// field lists. The path is plain string concatenation of the caller's prefix and "Ladestand",
    /// so the prefix must end with the dot. For example, "GebaeudetypKiSicht." gives
    /// "GebaeudetypKiSicht.Ladestand", but "GebaeudetypKiSicht" would give
    /// "GebaeudetypKiSichtLadestand". Both masks get the same key "ladestand", TEXT type, no unit
    /// and read-only marking. Each call returns a new field object, so the two masks never share
    /// one instance.
    /// </summary>
    private static KiDialogFeld Ladestandfeld(string sicht) => new("ladestand", sicht + "Ladestand",
        KiDialogTexte.LadestandName, KiParameterTyp.TEXT, KiDialogTexte.LadestandErl, null, true,
        wirkungSchreibgeschuetzt: true);

    /// <summary>Maske Baustoffkatalog — Baustoff, Bezeichner, Einordnung und die einzelnen Stoffwerte
    /// mit ihren Grenzen.</summary>
    private static KiDialog BaustoffKatalog() => new(
        "BaustoffKatalog",
        KiDialogTexte.MaskeBaustoffKatalog,
        new[]
        {
            new KiDialogFeld("baustoff", "BaustoffKatalogKiSicht.Baustoff",
                KiDialogTexte.BstBaustoffName, KiParameterTyp.REFERENZ, KiDialogTexte.BstBaustoffErl, null, true,
                wirkungKennzeichenNummer: true),
            new KiDialogFeld("bezeichner", "BaustoffKatalogKiSicht.Bezeichner",
                KiDialogTexte.BstBezeichnerName, KiParameterTyp.TEXT, KiDialogTexte.BstBezeichnerErl, null, false),
            new KiDialogFeld("gruppe", "BaustoffKatalogKiSicht.Gruppe",
                KiDialogTexte.BstGruppeName, KiParameterTyp.REFERENZ, KiDialogTexte.BstGruppeErl, null, true),
            new KiDialogFeld("klasse", "BaustoffKatalogKiSicht.Klasse",
                KiDialogTexte.BkatKlasseName, KiParameterTyp.REFERENZ, KiDialogTexte.BstKlasseErl, null, true),
            new KiDialogFeld("hersteller", "BaustoffKatalogKiSicht.Hersteller",
                KiDialogTexte.BstHerstellerName, KiParameterTyp.TEXT, KiDialogTexte.BstHerstellerErl, null, true),
            new KiDialogFeld("lambda", "BaustoffKatalogKiSicht.Lambda",
                KiDialogTexte.BstLambdaName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.BstLambdaErl, "W/(m·K)", true,
                minimum: 0.005, maximum: 500),
            new KiDialogFeld("rho", "BaustoffKatalogKiSicht.Rho",
                KiDialogTexte.BstRhoName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.BstRhoErl, "kg/m³", true,
                minimum: 5, maximum: 8000),
            new KiDialogFeld("cp", "BaustoffKatalogKiSicht.Cp",
                KiDialogTexte.BstCpName, KiParameterTyp.KOMMAZAHL, KiDialogTexte.BstCpErl, "J/(kg·K)", true,
                minimum: 100, maximum: 5000),
            new KiDialogFeld("quelle", "BaustoffKatalogKiSicht.Quelle",
                KiDialogTexte.BstQuelleName, KiParameterTyp.TEXT, KiDialogTexte.BstQuelleErl, null, true),
            Ladestandfeld("BaustoffKatalogKiSicht.")
        },
        new[] { new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern), new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden) });
}
