/*
 * Builds the dialog contracts for eight windowed masks as private static factories, each of which
 * constructs a new KiDialog from an identification string, its display text, an ordered field list
 * and a button list. Every KiDialogFeld links a field name to a binding path of the form
 * "View.Property" and adds a label, type and explanation, plus an optional unit, mandatory flag,
 * lower or upper bound, hide flag, column title or number series. Most masks offer ok and
 * abbrechen. Typprofil offers speichern and beenden, and Typstamm adds ueberschreiben in front of
 * those two. Gebaeude puts its own nine fields first and then appends the fields returned by
 * KiNutzungsprofilfelder.Dialogfelder for "GebaeudeKiSicht".
 */
using KiKern;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Dialogverträge der fenstergeführten Masken: Feldnamen, Bindungen, Beschriftung, Typ,
/// Einheit, Pflicht und Wertebereich der Felder sowie die Knöpfe je Maske.
/// </summary>
public static partial class KiDialoge
{
    /// <summary>Das Bauteil-Bearbeitenfenster der Raumzone.</summary>
    private static KiDialog Bauteil() => new(
        identifikation: "Bauteil",
        identifikationText: KiDialogTexte.MaskeBauteil,
        felder:
        [
            new KiDialogFeld(
                name: "art",
                bindung: "BlattDKiSicht.Art",
                bereichText: KiDialogTexte.BtArtName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.BtArtErl),
            new KiDialogFeld(
                name: "bezeichnung",
                bindung: "BlattDKiSicht.Bezeichnung",
                bereichText: KiDialogTexte.ZonBezeichnungName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.BtBezeichnungErl),
            new KiDialogFeld(
                name: "flaeche",
                bindung: "BlattDKiSicht.Flaeche",
                bereichText: KiDialogTexte.BtFlaecheName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtFlaecheErl,
                einheit: "m²",
                pflicht: true,
                wertMinimum: 0),
            new KiDialogFeld(
                name: "azimut",
                bindung: "BlattDKiSicht.Azimut",
                bereichText: KiDialogTexte.BtAzimutName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtAzimutErl,
                einheit: "°",
                pflicht: true,
                wertMinimum: 0,
                wertMaximum: 360),
            new KiDialogFeld(
                name: "neigung",
                bindung: "BlattDKiSicht.Neigung",
                bereichText: KiDialogTexte.BtNeigungName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtNeigungErl,
                einheit: "°",
                pflicht: true,
                wertMinimum: 0,
                wertMaximum: 180),
            new KiDialogFeld(
                name: "randbedingung",
                bindung: "BlattDKiSicht.Randbedingung",
                bereichText: KiDialogTexte.BtRandName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.BtRandErl),
            new KiDialogFeld(
                name: "nachbarzone",
                bindung: "BlattDKiSicht.Nachbarzone",
                bereichText: KiDialogTexte.BtNachbarzoneName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.BtNachbarzoneErl,
                pflicht: true),
            new KiDialogFeld(
                name: "zuordnung",
                bindung: "BlattDKiSicht.Zuordnung",
                bereichText: KiDialogTexte.BtZuordnungName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.BtZuordnungErl,
                pflicht: true),
            new KiDialogFeld(
                name: "gwert",
                bindung: "BlattDKiSicht.GWert",
                bereichText: KiDialogTexte.BtGWertName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtGWertErl,
                pflicht: true,
                wertMinimum: 0,
                wertMaximum: 1),
            new KiDialogFeld(
                name: "rahmenanteil",
                bindung: "BlattDKiSicht.Rahmenanteil",
                bereichText: KiDialogTexte.BtRahmenName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtRahmenErl,
                pflicht: true,
                wertMinimum: 0.05,
                wertMaximum: 0.6),
            new KiDialogFeld(
                name: "verschattung",
                bindung: "BlattDKiSicht.Verschattung",
                bereichText: KiDialogTexte.BtVerschattungName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtVerschattungErl,
                pflicht: true,
                wertMinimum: 0,
                wertMaximum: 1),
            new KiDialogFeld(
                name: "psil",
                bindung: "BlattDKiSicht.PsiL",
                bereichText: KiDialogTexte.BtPsiLName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtPsiLErl,
                einheit: "W/K",
                pflicht: true,
                wertMinimum: 0),
            new KiDialogFeld(
                name: "absorptionsgrad",
                bindung: "BlattDKiSicht.AbsorptionsgradSolar",
                bereichText: KiDialogTexte.BtAbsorptionName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtAbsorptionErl,
                pflicht: true,
                wertMinimum: 0,
                wertMaximum: 1),
            new KiDialogFeld(
                name: "emissionsgrad",
                bindung: "BlattDKiSicht.Emissionsgrad",
                bereichText: KiDialogTexte.BtEmissionName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtEmissionErl,
                pflicht: true,
                wertMinimum: 0,
                wertMaximum: 1),
            new KiDialogFeld(
                name: "uwert",
                bindung: "BlattDKiSicht.UWert",
                bereichText: KiDialogTexte.BtUWertName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtUWertErl,
                einheit: "W/(m²·K)",
                pflicht: true,
                wertMinimum: 0.1,
                wertMaximum: 6),
            new KiDialogFeld(
                name: "aufbau",
                bindung: "BlattDKiSicht.Aufbau",
                bereichText: KiDialogTexte.BtAufbauName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.BtAufbauErl),
            new KiDialogFeld(
                name: "u_herkunft",
                bindung: "BlattDKiSicht.UHerkunft",
                bereichText: KiDialogTexte.BtUHerkunftName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.BtUHerkunftErl,
                pflicht: true,
                andernfallsAusblenden: true),
            new KiDialogFeld(
                name: "temperaturfaktor",
                bindung: "BlattDKiSicht.Temperaturfaktor",
                bereichText: KiDialogTexte.BtTemperaturfaktorName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtTemperaturfaktorErl,
                pflicht: true,
                wertMinimum: 0,
                wertMaximum: 1),
            new KiDialogFeld(
                name: "temperaturfaktor_herkunft",
                bindung: "BlattDKiSicht.TemperaturfaktorHerkunft",
                bereichText: KiDialogTexte.BtTfHerkunftName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.BtTfHerkunftErl,
                pflicht: true,
                andernfallsAusblenden: true),
            new KiDialogFeld(
                name: "sonnenschutz_fc_direkt",
                bindung: "BlattDKiSicht.SonnenschutzFcDirekt",
                bereichText: KiDialogTexte.BtSsFcDirektName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtSsFcDirektErl,
                pflicht: true,
                wertMinimum: 0,
                wertMaximum: 1),
            new KiDialogFeld(
                name: "sonnenschutz_fc_diffus",
                bindung: "BlattDKiSicht.SonnenschutzFcDiffus",
                bereichText: KiDialogTexte.BtSsFcDiffusName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtSsFcDiffusErl,
                pflicht: true,
                wertMinimum: 0,
                wertMaximum: 1),
            new KiDialogFeld(
                name: "sonnenschutz_steuerung",
                bindung: "BlattDKiSicht.SonnenschutzSteuerung",
                bereichText: KiDialogTexte.BtSsSteuerungName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.BtSsSteuerungErl),
            new KiDialogFeld(
                name: "sonnenschutz_schwelle",
                bindung: "BlattDKiSicht.SonnenschutzSchwelle",
                bereichText: KiDialogTexte.BtSsSchwelleName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.BtSsSchwelleErl,
                einheit: "W/m²",
                pflicht: true,
                wertMinimum: 0),
            new KiDialogFeld(
                name: "sonnenschutz_herkunft",
                bindung: "BlattDKiSicht.SonnenschutzHerkunft",
                bereichText: KiDialogTexte.BtSsHerkunftName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.BtSsHerkunftErl,
                pflicht: true,
                andernfallsAusblenden: true),
            new KiDialogFeld(
                name: "sonnenschutz_heiztag",
                bindung: "BlattDKiSicht.SonnenschutzHeiztag",
                bereichText: KiDialogTexte.BtSsHeiztagName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.BtSsHeiztagErl),
            new KiDialogFeld(
                name: "sonnenschutz_automatik",
                bindung: "BlattDKiSicht.SonnenschutzAutomatik",
                bereichText: KiDialogTexte.BtSsAutomatikName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.BtSsAutomatikErl),
        ],
        knoepfe:
        [
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        ]);

    /// <summary>Die Gebäude-Export-Auswahl.</summary>
    private static KiDialog GebaeudeExport() => new(
        identifikation: "GebaeudeExport",
        identifikationText: KiDialogTexte.MaskeGebaeudeExport,
        felder:
        [
            new KiDialogFeld(
                name: "plz",
                bindung: "GebaeudeExportKiSicht.Plz",
                bereichText: KiDialogTexte.GexpPlzName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.GexpPlzErl,
                pflicht: true),
            new KiDialogFeld(
                name: "bestaetigt",
                bindung: "GebaeudeExportKiSicht.Bestaetigt",
                bereichText: KiDialogTexte.GexpBestaetigtName,
                typ: KiParameterTyp.SaCheck,
                erlaeuterung: KiDialogTexte.GexpBestaetigtErl,
                andernfallsAusblenden: true),
        ],
        knoepfe:
        [
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        ]);

    /// <summary>Die Klima-Export-Auswahl.</summary>
    private static KiDialog KlimaExport() => new(
        identifikation: "KlimaExport",
        identifikationText: KiDialogTexte.MaskeKlimaExport,
        felder:
        [
            new KiDialogFeld(
                name: "parameter",
                bindung: "KlimaExportKiSicht.Parameter",
                bereichText: KiDialogTexte.KexpParameterName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.KexpParameterErl),
            new KiDialogFeld(
                name: "trennzeichen",
                bindung: "KlimaExportKiSicht.Trennzeichen",
                bereichText: KiDialogTexte.KexpTrennzeichenName,
                typ: KiParameterTyp.TvGanzzahl,
                erlaeuterung: KiDialogTexte.KexpTrennzeichenErl,
                wertMinimum: 0,
                wertMaximum: 2),
            new KiDialogFeld(
                name: "dezimalzeichen",
                bindung: "KlimaExportKiSicht.Dezimalzeichen",
                bereichText: KiDialogTexte.KexpDezimalName,
                typ: KiParameterTyp.TvGanzzahl,
                erlaeuterung: KiDialogTexte.KexpDezimalErl,
                wertMinimum: 0,
                wertMaximum: 1),
            new KiDialogFeld(
                name: "zeitspalte",
                bindung: "KlimaExportKiSicht.Zeitspalte",
                bereichText: KiDialogTexte.KexpZeitspalteName,
                typ: KiParameterTyp.TvGanzzahl,
                erlaeuterung: KiDialogTexte.KexpZeitspalteErl,
                wertMinimum: 0,
                wertMaximum: 4),
            new KiDialogFeld(
                name: "zeitbezug",
                bindung: "KlimaExportKiSicht.Zeitbezug",
                bereichText: KiDialogTexte.KexpZeitbezugName,
                typ: KiParameterTyp.TvGanzzahl,
                erlaeuterung: KiDialogTexte.KexpZeitbezugErl,
                wertMinimum: 0,
                wertMaximum: 1),
            new KiDialogFeld(
                name: "kopfart",
                bindung: "KlimaExportKiSicht.Kopfart",
                bereichText: KiDialogTexte.KexpKopfartName,
                typ: KiParameterTyp.TvGanzzahl,
                erlaeuterung: KiDialogTexte.KexpKopfartErl,
                wertMinimum: 0,
                wertMaximum: 2),
            new KiDialogFeld(
                name: "herkunft",
                bindung: "KlimaExportKiSicht.Herkunft",
                bereichText: KiDialogTexte.KexpHerkunftName,
                typ: KiParameterTyp.SaCheck,
                erlaeuterung: KiDialogTexte.KexpHerkunftErl),
        ],
        knoepfe:
        [
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        ]);

    /// <summary>Luftaustausch — die Volumenstrom-Maske mit der Liste der Luftströme zwischen
    /// zwei Zonen.</summary>
    private static KiDialog Luftaustausch()
    {
        // This is the shared binding prefix for every field of this mask, so all three bindings
        // point into entries of the Luftstroeme list and not to single properties. Concatenating
        // it gives, for example, "LuftaustauschKiSicht.Luftstroeme[].ZoneA". If the view or list
        // is renamed, only this constant has to change, and the three bindings stay consistent
        // with each other.
        const string gruppe = "LuftaustauschKiSicht.Luftstroeme[].";

        // The field order is zone_a, zone_b, volumenstrom, and all three share the column title
        // "Nummer". Both zone fields are mandatory text, use the same explanation text and set
        // andernfallsAusblenden. The volume flow is a mandatory number in m³/h with a lower bound
        // of 0 and no upper bound, so a value of 0 is accepted while a negative value falls
        // outside the range. Unlike the zone fields, it does not set andernfallsAusblenden.
        return new KiDialog(
            identifikation: "Luftaustausch",
            identifikationText: KiDialogTexte.MaskeLuftaustausch,
            felder:
            [
                new KiDialogFeld(
                    name: "zone_a",
                    bindung: gruppe + "ZoneA",
                    bereichText: KiDialogTexte.ZluftZoneAName,
                    typ: KiParameterTyp.TvText,
                    erlaeuterung: KiDialogTexte.ZluftZoneErl,
                    pflicht: true,
                    spaltentitel: "Nummer",
                    andernfallsAusblenden: true),
                new KiDialogFeld(
                    name: "zone_b",
                    bindung: gruppe + "ZoneB",
                    bereichText: KiDialogTexte.ZluftZoneBName,
                    typ: KiParameterTyp.TvText,
                    erlaeuterung: KiDialogTexte.ZluftZoneErl,
                    pflicht: true,
                    spaltentitel: "Nummer",
                    andernfallsAusblenden: true),
                new KiDialogFeld(
                    name: "volumenstrom",
                    bindung: gruppe + "Volumenstrom",
                    bereichText: KiDialogTexte.ZluftVolumenstromName,
                    typ: KiParameterTyp.TvZahl,
                    erlaeuterung: KiDialogTexte.ZluftVolumenstromErl,
                    einheit: "m³/h",
                    pflicht: true,
                    spaltentitel: "Nummer",
                    wertMinimum: 0),
            ],
            knoepfe:
            [
                new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
            ]);
    }

    /// <summary>Der Typprofil-Kopf (Typ, Wochentag, Beschreibung, Wochenwerte).</summary>
    private static KiDialog Typprofil() => new(
        identifikation: "Form_EingStromTyp",
        identifikationText: KiDialogTexte.MaskeTypprofil,
        felder:
        [
            new KiDialogFeld(
                name: "typ",
                bindung: "TypProfilKiSicht.Typ",
                bereichText: KiDialogTexte.TprofTypName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.TprofTypErl,
                pflicht: true),
            new KiDialogFeld(
                name: "wochentag",
                bindung: "TypProfilKiSicht.Wochentag",
                bereichText: KiDialogTexte.TprofWochentagName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.TprofWochentagErl,
                pflicht: true),
            new KiDialogFeld(
                name: "beschreibung",
                bindung: "TypProfilKiSicht.Beschreibung",
                bereichText: KiDialogTexte.TprofBeschreibungName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.TprofBeschreibungErl,
                pflicht: true),
            new KiDialogFeld(
                name: "wochenwerte",
                bindung: "TypProfilKiSicht.Wochenwerte",
                bereichText: KiDialogTexte.TprofWochenwerteName,
                typ: KiParameterTyp.CsDoubleArray,
                erlaeuterung: KiDialogTexte.TprofWochenwerteErl,
                zahlenreihe: KiZahlenreihen.Wochenstunden()),
        ],
        knoepfe:
        [
            new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
            new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden),
        ]);

    /// <summary>Der Typstammdaten-Kopf (Name, Typ, Beschreibung, Monatswerte,
    /// Vor-/Rücklauf).</summary>
    private static KiDialog Typstamm() => new(
        identifikation: "Form_EingDBStromverbraucher",
        identifikationText: KiDialogTexte.MaskeTypstamm,
        felder:
        [
            new KiDialogFeld(
                name: "name",
                bindung: "TypStammDaten.Name",
                bereichText: KiDialogTexte.TstammNameName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.TstammNameErl,
                pflicht: true,
                andernfallsAusblenden: true),
            new KiDialogFeld(
                name: "typ",
                bindung: "TypStammDaten.Typ",
                bereichText: KiDialogTexte.TstammTypName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.TstammTypErl,
                pflicht: true),
            new KiDialogFeld(
                name: "beschreibung",
                bindung: "TypStammDaten.Beschreibung",
                bereichText: KiDialogTexte.TstammBeschreibungName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.TstammBeschreibungErl,
                pflicht: true),
            new KiDialogFeld(
                name: "monatswerte",
                bindung: "TypStammDaten.Monat",
                bereichText: KiDialogTexte.TstammMonatswerteName,
                typ: KiParameterTyp.CsDoubleArray,
                erlaeuterung: KiDialogTexte.TstammMonatswerteErl,
                einheit: "MWh",
                zahlenreihe: KiZahlenreihen.Monate()),
            new KiDialogFeld(
                name: "vorlauf",
                bindung: "TypStammDaten.Vorlauf",
                bereichText: KiDialogTexte.TstammVorlaufName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.TstammVorlaufErl,
                einheit: "°C",
                pflicht: true),
            new KiDialogFeld(
                name: "ruecklauf",
                bindung: "TypStammDaten.Ruecklauf",
                bereichText: KiDialogTexte.TstammRuecklaufName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.TstammRuecklaufErl,
                einheit: "°C",
                pflicht: true),
        ],
        knoepfe:
        [
            new KiDialogKnopf("ueberschreiben", "btn_Ueberschreiben", KiDialogTexte.KnopfUeberschreiben),
            new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
            new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden),
        ]);

    /// <summary>Die Gebäude-Maske: Verwendung, Filter und Suche, die Gebäudeangaben und
    /// anschließend die Nutzungsprofilfelder.</summary>
    private static KiDialog Gebaeude() => new(
        identifikation: "Form_Gebaeude",
        identifikationText: KiDialogTexte.MaskeGebaeude,
        felder: [..new[]
            {
                new KiDialogFeld(
                    name: "verwendung",
                    bindung: "GebaeudeKiSicht.Verwendung",
                    bereichText: KiDialogTexte.GebVerwendungName,
                    typ: KiParameterTyp.SpSteuerelement,
                    erlaeuterung: KiDialogTexte.GebVerwendungErl,
                    pflicht: true),
                new KiDialogFeld(
                    name: "filter_gebaeudeart",
                    bindung: "GebaeudeKiSicht.FilterGebaeudeart",
                    bereichText: KiDialogTexte.GebFilterArtName,
                    typ: KiParameterTyp.SpSteuerelement,
                    erlaeuterung: KiDialogTexte.GebFilterArtErl,
                    pflicht: true),
                new KiDialogFeld(
                    name: "filter_baujahr",
                    bindung: "GebaeudeKiSicht.FilterBaujahr",
                    bereichText: KiDialogTexte.GebFilterBaujahrName,
                    typ: KiParameterTyp.SpSteuerelement,
                    erlaeuterung: KiDialogTexte.GebFilterBaujahrErl,
                    pflicht: true),
                new KiDialogFeld(
                    name: "suche",
                    bindung: "GebaeudeKiSicht.Suche",
                    bereichText: KiDialogTexte.GebSucheName,
                    typ: KiParameterTyp.TvText,
                    erlaeuterung: KiDialogTexte.GebSucheErl,
                    pflicht: true),
                new KiDialogFeld(
                    name: "name",
                    bindung: "GebaeudeKiSicht.Name",
                    bereichText: KiDialogTexte.GebNameName,
                    typ: KiParameterTyp.TvText,
                    erlaeuterung: KiDialogTexte.GebNameErl,
                    pflicht: true,
                    andernfallsAusblenden: true),
                new KiDialogFeld(
                    name: "gebaeudeart",
                    bindung: "GebaeudeKiSicht.Gebaeudeart",
                    bereichText: KiDialogTexte.GebArtName,
                    typ: KiParameterTyp.TvText,
                    erlaeuterung: KiDialogTexte.GebArtErl,
                    pflicht: true,
                    andernfallsAusblenden: true),
                new KiDialogFeld(
                    name: "beschreibung",
                    bindung: "GebaeudeKiSicht.Beschreibung",
                    bereichText: KiDialogTexte.GebBeschreibungName,
                    typ: KiParameterTyp.TvText,
                    erlaeuterung: KiDialogTexte.GebBeschreibungErl,
                    pflicht: true,
                    andernfallsAusblenden: true),
                new KiDialogFeld(
                    name: "wohnflaeche",
                    bindung: "GebaeudeKiSicht.Wohnflaeche",
                    bereichText: KiDialogTexte.GebWohnflaecheName,
                    typ: KiParameterTyp.TvText,
                    erlaeuterung: KiDialogTexte.GebWohnflaecheErl,
                    pflicht: true,
                    andernfallsAusblenden: true),
                new KiDialogFeld(
                    name: "angabeart",
                    bindung: "GebaeudeKiSicht.Angabeart",
                    bereichText: KiDialogTexte.GebAngabeartName,
                    typ: KiParameterTyp.TvText,
                    erlaeuterung: KiDialogTexte.GebAngabeartErl,
                    pflicht: true,
                    andernfallsAusblenden: true),
            },
            ..KiNutzungsprofilfelder.Dialogfelder("GebaeudeKiSicht"),
        ],
        knoepfe:
        [
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        ]);

    /// <summary>Die Wohnflächen-Maske: Bedarfsart, Wert, Jahresnutzungsgrad, dezentrales
    /// Warmwasser und die Gebäudeangaben.</summary>
    private static KiDialog GebaeudeWohnflaeche() => new(
        identifikation: "Form_GebWohnflaeche",
        identifikationText: KiDialogTexte.MaskeGebaeudeWohnflaeche,
        felder:
        [
            new KiDialogFeld(
                name: "bedarfsart",
                bindung: "GebaeudeWohnflaecheKiSicht.Bedarfsart",
                bereichText: KiDialogTexte.GebwBedarfsartName,
                typ: KiParameterTyp.SpSteuerelement,
                erlaeuterung: KiDialogTexte.GebwBedarfsartErl,
                pflicht: true),
            new KiDialogFeld(
                name: "wert",
                bindung: "GebaeudeWohnflaecheKiSicht.Wert",
                bereichText: KiDialogTexte.GebwWertName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.GebwWertErl),
            new KiDialogFeld(
                name: "jahresnutzungsgrad",
                bindung: "GebaeudeWohnflaecheKiSicht.Jahresnutzungsgrad",
                bereichText: KiDialogTexte.GebwNutzungsgradName,
                typ: KiParameterTyp.TvZahl,
                erlaeuterung: KiDialogTexte.GebwNutzungsgradErl),
            new KiDialogFeld(
                name: "dezentral_warmwasser",
                bindung: "GebaeudeWohnflaecheKiSicht.DezentralWarmwasser",
                bereichText: KiDialogTexte.GebwDezentralName,
                typ: KiParameterTyp.SaCheck,
                erlaeuterung: KiDialogTexte.GebwDezentralErl),
            new KiDialogFeld(
                name: "gebaeudename",
                bindung: "GebaeudeWohnflaecheKiSicht.Gebaeudename",
                bereichText: KiDialogTexte.GebwNameName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.GebwNameErl,
                pflicht: true,
                andernfallsAusblenden: true),
            new KiDialogFeld(
                name: "gebaeudeart",
                bindung: "GebaeudeWohnflaecheKiSicht.Gebaeudeart",
                bereichText: KiDialogTexte.GebwArtName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.GebwArtErl,
                pflicht: true,
                andernfallsAusblenden: true),
            new KiDialogFeld(
                name: "beschreibung",
                bindung: "GebaeudeWohnflaecheKiSicht.Beschreibung",
                bereichText: KiDialogTexte.GebwBeschreibungName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.GebwBeschreibungErl,
                pflicht: true,
                andernfallsAusblenden: true),
            new KiDialogFeld(
                name: "baujahr",
                bindung: "GebaeudeWohnflaecheKiSicht.Baujahr",
                bereichText: KiDialogTexte.GebwBaujahrName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.GebwBaujahrErl,
                pflicht: true,
                andernfallsAusblenden: true),
            new KiDialogFeld(
                name: "angabeart",
                bindung: "GebaeudeWohnflaecheKiSicht.Angabeart",
                bereichText: KiDialogTexte.GebwAngabeartName,
                typ: KiParameterTyp.TvText,
                erlaeuterung: KiDialogTexte.GebwAngabeartErl,
                pflicht: true,
                andernfallsAusblenden: true),
        ],
        knoepfe:
        [
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        ]);
}
