#pragma warning disable CS1591
using KiKern;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Parameter-Masken von KI-Sicht als Dialog-Beschreibung auf dem
/// Dialog-Baustein [KiKern.KiDialog].
/// </summary>
public static partial class KiDialoge
{
    /// <summary>
    /// Builds a new dialog on every call, so changes made to one returned instance do not reach
    /// later calls. The 21 fields appear in array order. The field key and the property path are
    /// separate strings and differ in places: "sperrzeit" maps to Sperrung, "bivalenztemperatur" to
    /// Abschaltpunkt and "kuehltraeger" to KuehlCarrierId. Renaming one of the pair leaves the
    /// other unchanged. The Ja_Nein switches heizstab, sperrzeit, bivalenter_betrieb, kuehlbetrieb
    /// and kuehl_frei carry no Optional flag. The values next to them, such as sperrzeit_von and
    /// sperrzeit_bis (GanzeZahl in "h/Tag") or kuehl_frei_graedigkeit and kuehl_frei_leistung, are
    /// marked Optional. Names and explanations are drawn from both the Kkonf* and the Wpa* entries
    /// of KiDialogTexte. "kuehl_vorlauf" is an Auswahl field that still carries the unit "°C".
    /// </summary>
    private static KiDialog Komponentenkonfiguration() => new(
        "KomponentenKonfiguration", KiDialogTexte.MaskeKomponentenkonfiguration,
        new KiDialogFeld[]
        {
            new("kessel_bereitschaft", "KomponentenKonfigurationKiSicht.Bereitschaft", KiDialogTexte.KkonfBereitschaftName, KiParameterTyp.Dezimal, KiDialogTexte.KkonfBereitschaftErl, Einheit: "h/a"),
            new("kessel_heizgrenze", "KomponentenKonfigurationKiSicht.Heizgrenze", KiDialogTexte.KkonfHeizgrenzeName, KiParameterTyp.Dezimal, KiDialogTexte.KkonfHeizgrenzeErl, Einheit: "°C", Optional: true),
            new("bhkw_betriebsart", "KomponentenKonfigurationKiSicht.BhkwBetriebsart", KiDialogTexte.KkonfBetriebsartName, KiParameterTyp.Auswahl, KiDialogTexte.KkonfBetriebsartErl),
            new("bhkw_leistungsgrenze", "KomponentenKonfigurationKiSicht.BhkwLeistungsgrenze", KiDialogTexte.KkonfGrenzeName, KiParameterTyp.GanzeZahl, KiDialogTexte.KkonfGrenzeErl, Einheit: "%"),
            new("heizstab", "KomponentenKonfigurationKiSicht.Heizstab", KiDialogTexte.WpaHeizstabName, KiParameterTyp.Ja_Nein, KiDialogTexte.WpaHeizstabErl),
            new("sperrzeit", "KomponentenKonfigurationKiSicht.Sperrung", KiDialogTexte.WpaSperrungName, KiParameterTyp.Ja_Nein, KiDialogTexte.WpaSperrungErl),
            new("sperrzeit_von", "KomponentenKonfigurationKiSicht.SperrzeitVon", KiDialogTexte.WpaSperrzeitVonName, KiParameterTyp.GanzeZahl, KiDialogTexte.WpaSperrzeitVonErl, Einheit: "h/Tag", Optional: true),
            new("sperrzeit_bis", "KomponentenKonfigurationKiSicht.SperrzeitBis", KiDialogTexte.WpaSperrzeitBisName, KiParameterTyp.GanzeZahl, KiDialogTexte.WpaSperrzeitBisErl, Einheit: "h/Tag", Optional: true),
            new("vorlauf_max", "KomponentenKonfigurationKiSicht.VorlaufMax", KiDialogTexte.WpaVorlaufMaxName, KiParameterTyp.Dezimal, KiDialogTexte.WpaVorlaufMaxErl, Einheit: "°C", Optional: true),
            new("bivalenter_betrieb", "KomponentenKonfigurationKiSicht.BivalenterBetrieb", KiDialogTexte.WpaBivalentName, KiParameterTyp.Ja_Nein, KiDialogTexte.WpaBivalentErl),
            new("betriebsart", "KomponentenKonfigurationKiSicht.Betriebsart", KiDialogTexte.WpaBetriebsartName, KiParameterTyp.Auswahl, KiDialogTexte.WpaBetriebsartErl, Optional: true),
            new("energietraeger", "KomponentenKonfigurationKiSicht.Energietraeger", KiDialogTexte.KkonfTraegerName, KiParameterTyp.Auswahl, KiDialogTexte.KkonfTraegerErl),
            new("bivalenztemperatur", "KomponentenKonfigurationKiSicht.Abschaltpunkt", KiDialogTexte.WpaAbschaltpunktName, KiParameterTyp.Dezimal, KiDialogTexte.WpaAbschaltpunktErl, Einheit: "°C", Optional: true),
            new("kuehlbetrieb", "KomponentenKonfigurationKiSicht.Kuehlbetrieb", KiDialogTexte.WpaKuehlbetriebName, KiParameterTyp.Ja_Nein, KiDialogTexte.WpaKuehlbetriebErl),
            new("kuehl_vorlauf", "KomponentenKonfigurationKiSicht.KuehlVorlauf", KiDialogTexte.WpaKuehlVorlaufName, KiParameterTyp.Auswahl, KiDialogTexte.WpaKuehlVorlaufErl, Einheit: "°C", Optional: true),
            new("hilfsstromanteil", "KomponentenKonfigurationKiSicht.KuehlHilfsstromanteil", KiDialogTexte.WpaHilfsstromName, KiParameterTyp.Dezimal, KiDialogTexte.WpaHilfsstromErl, Einheit: "%", Optional: true),
            new("kuehltraeger", "KomponentenKonfigurationKiSicht.KuehlCarrierId", KiDialogTexte.WpaKuehltraegerName, KiParameterTyp.Auswahl, KiDialogTexte.WpaKuehltraegerErl, Optional: true),
            new("kuehl_abrechnung", "KomponentenKonfigurationKiSicht.KuehlAbrechnung", KiDialogTexte.WpaAbrechnungName, KiParameterTyp.Auswahl, KiDialogTexte.WpaAbrechnungErl),
            new("kuehl_frei", "KomponentenKonfigurationKiSicht.KuehlFrei", KiDialogTexte.WpaKuehlFreiName, KiParameterTyp.Ja_Nein, KiDialogTexte.WpaKuehlFreiErl),
            new("kuehl_frei_graedigkeit", "KomponentenKonfigurationKiSicht.KuehlFreiGraedigkeitK", KiDialogTexte.WpaKuehlFreiGraedigkeitName, KiParameterTyp.Dezimal, KiDialogTexte.WpaKuehlFreiGraedigkeitErl, Einheit: "K", Optional: true),
            new("kuehl_frei_leistung", "KomponentenKonfigurationKiSicht.KuehlFreiLeistungKw", KiDialogTexte.WpaKuehlFreiLeistungName, KiParameterTyp.Dezimal, KiDialogTexte.WpaKuehlFreiLeistungErl, Einheit: "kW", Optional: true),
        },
        new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk), new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });

    /// <summary>
    /// Builds the source-profile form with five fields. Only "bezeichnung" lacks the Optional flag,
    /// so it is the one required entry. "monatswerte" is the only field here of type
    /// MonatstabelleC. It gets its columns from KiZahlenreihen.Monate(), which is called again each
    /// time this method runs, and takes "°C" as its unit. The key "betriebsart" also appears in the
    /// component configuration, but there it points to KomponentenKonfigurationKiSicht.Betriebsart.
    /// Keys are therefore unique within one dialog but not across dialogs, and each dialog pairs a
    /// key with its own property path.
    /// </summary>
    private static KiDialog Quellprofil() => new(
        "Form_Quellprofil", KiDialogTexte.MaskeQuellprofil,
        new KiDialogFeld[]
        {
            new("bezeichnung", "QuellprofilKiSicht.Bezeichnung", KiDialogTexte.QprofBezeichnungName, KiParameterTyp.Text, KiDialogTexte.QprofBezeichnungErl),
            new("beschreibung", "QuellprofilKiSicht.Beschreibung", KiDialogTexte.QprofBeschreibungName, KiParameterTyp.Text, KiDialogTexte.QprofBeschreibungErl, Optional: true),
            new("betriebsart", "QuellprofilKiSicht.Betriebsart", KiDialogTexte.QprofBetriebsartName, KiParameterTyp.Auswahl, KiDialogTexte.QprofBetriebsartErl, Optional: true),
            new("profil", "QuellprofilKiSicht.Profil", KiDialogTexte.QprofProfilName, KiParameterTyp.Auswahl, KiDialogTexte.QprofProfilErl, Optional: true),
            new("monatswerte", "QuellprofilKiSicht.Monatswerte", KiDialogTexte.QprofMonatswerteName, KiParameterTyp.MonatstabelleC, KiDialogTexte.QprofMonatswerteErl, Einheit: "°C", Spalten: KiZahlenreihen.Monate()),
        },
        new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk), new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });

    /// <summary>
    /// Builds the heat-sink form with ten fields. The first three choices, ziel, bedarfsart and
    /// zielanlage, are Optional, while speicher and both charging priorities carry no Optional
    /// flag. The form uses two switch-and-value pairs. "ladegrenze_aktiv" sits next to
    /// "ladegrenze", a Dezimal in "%". "einspeisehoehe_aktiv" sits next to "einspeisehoehe", a
    /// Dezimal with no unit. In both pairs the Ja_Nein switch lacks the Optional flag and the
    /// number is marked Optional. Whether a value is read only while its switch is set is not
    /// expressed here; the two fields are simply listed one after the other.
    /// </summary>
    private static KiDialog Waermesenke() => new(
        "Form_Waermesenke", KiDialogTexte.MaskeWaermesenke,
        new KiDialogFeld[]
        {
            new("ziel", "WaermesenkeKiSicht.Ziel", KiDialogTexte.WsenZielName, KiParameterTyp.Auswahl, KiDialogTexte.WsenZielErl, Optional: true),
            new("bedarfsart", "WaermesenkeKiSicht.Bedarfsart", KiDialogTexte.WsenBedarfsartName, KiParameterTyp.Auswahl, KiDialogTexte.WsenBedarfsartErl, Optional: true),
            new("zielanlage", "WaermesenkeKiSicht.Zielanlage", KiDialogTexte.WsenZielanlageName, KiParameterTyp.Auswahl, KiDialogTexte.WsenZielanlageErl, Optional: true),
            new("speicher", "WaermesenkeKiSicht.Speicher", KiDialogTexte.WsenSpeicherName, KiParameterTyp.Auswahl, KiDialogTexte.WsenSpeicherErl),
            new("ladeprioritaet", "WaermesenkeKiSicht.Ladeprioritaet", KiDialogTexte.WsenLadeprioName, KiParameterTyp.Auswahl, KiDialogTexte.WsenLadeprioErl),
            new("ladeprioritaet_pv", "WaermesenkeKiSicht.LadeprioritaetPv", KiDialogTexte.WsenLadeprioPvName, KiParameterTyp.Auswahl, KiDialogTexte.WsenLadeprioPvErl),
            new("ladegrenze_aktiv", "WaermesenkeKiSicht.LadegrenzeAktiv", KiDialogTexte.WsenLadegrenzeAktivName, KiParameterTyp.Ja_Nein, KiDialogTexte.WsenLadegrenzeAktivErl),
            new("ladegrenze", "WaermesenkeKiSicht.Ladegrenze", KiDialogTexte.WsenLadegrenzeName, KiParameterTyp.Dezimal, KiDialogTexte.WsenLadegrenzeErl, Einheit: "%", Optional: true),
            new("einspeisehoehe_aktiv", "WaermesenkeKiSicht.EinspeisehoeheAktiv", KiDialogTexte.WsenHoeheAktivName, KiParameterTyp.Ja_Nein, KiDialogTexte.WsenHoeheAktivErl),
            new("einspeisehoehe", "WaermesenkeKiSicht.Einspeisehoehe", KiDialogTexte.WsenHoeheName, KiParameterTyp.Dezimal, KiDialogTexte.WsenHoeheErl, Optional: true),
        },
        new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk), new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });

    /// <summary>
    /// Builds the ground-source form with 14 fields. Only "erdsonde" and "bodentyp" lack the
    /// Optional flag. Length-type values use "m" and area uses "m²", while bohrlochdurchmesser,
    /// bohrlochwiderstand, anzahl_sonden and betrachtungsjahr have no unit. "anzahl_sonden" and
    /// "betrachtungsjahr" are GanzeZahl, and the other numbers are Dezimal. The key "spreizung" (in
    /// "K") also appears in the buffer-source dialog, each time with its own property path.
    /// </summary>
    private static KiDialog QuelleErdreich() => new(
        "Form_QuelleErdreich", KiDialogTexte.MaskeQuelleErdreich,
        new KiDialogFeld[]
        {
            new("erdsonde", "QuelleErdreichKiSicht.Erdsonde", KiDialogTexte.QerdSondeName, KiParameterTyp.Ja_Nein, KiDialogTexte.QerdSondeErl),
            new("verlegetiefe", "QuelleErdreichKiSicht.Verlegetiefe", KiDialogTexte.QerdTiefeName, KiParameterTyp.Dezimal, KiDialogTexte.QerdTiefeErl, Einheit: "m", Optional: true),
            new("flaeche", "QuelleErdreichKiSicht.Flaeche", KiDialogTexte.QerdFlaecheName, KiParameterTyp.Dezimal, KiDialogTexte.QerdFlaecheErl, Einheit: "m²", Optional: true),
            new("laenge_sonde", "QuelleErdreichKiSicht.LaengeSonde", KiDialogTexte.QerdLaengeName, KiParameterTyp.Dezimal, KiDialogTexte.QerdLaengeErl, Einheit: "m", Optional: true),
            new("anzahl_sonden", "QuelleErdreichKiSicht.AnzahlSonden", KiDialogTexte.QerdAnzahlName, KiParameterTyp.GanzeZahl, KiDialogTexte.QerdAnzahlErl, Optional: true),
            new("spreizung", "QuelleErdreichKiSicht.Spreizung", KiDialogTexte.QerdSpreizungName, KiParameterTyp.Dezimal, KiDialogTexte.QerdSpreizungErl, Einheit: "K", Optional: true),
            new("sondenabstand", "QuelleErdreichKiSicht.Sondenabstand", KiDialogTexte.QerdSondenabstandName, KiParameterTyp.Dezimal, KiDialogTexte.QerdSondenabstandErl, Einheit: "m", Optional: true),
            new("bohrlochdurchmesser", "QuelleErdreichKiSicht.Bohrlochdurchmesser", KiDialogTexte.QerdBohrlochdurchmesserName, KiParameterTyp.Dezimal, KiDialogTexte.QerdBohrlochdurchmesserErl, Optional: true),
            new("bohrlochwiderstand", "QuelleErdreichKiSicht.Bohrlochwiderstand", KiDialogTexte.QerdBohrlochwiderstandName, KiParameterTyp.Dezimal, KiDialogTexte.QerdBohrlochwiderstandErl, Optional: true),
            new("kopfueberdeckung", "QuelleErdreichKiSicht.Kopfueberdeckung", KiDialogTexte.QerdKopfueberdeckungName, KiParameterTyp.Dezimal, KiDialogTexte.QerdKopfueberdeckungErl, Einheit: "m", Optional: true),
            new("betrachtungsjahr", "QuelleErdreichKiSicht.Betrachtungsjahr", KiDialogTexte.QerdBetrachtungsjahrName, KiParameterTyp.GanzeZahl, KiDialogTexte.QerdBetrachtungsjahrErl, Optional: true),
            new("sondenanordnung", "QuelleErdreichKiSicht.Sondenanordnung", KiDialogTexte.QerdSondenanordnungName, KiParameterTyp.Auswahl, KiDialogTexte.QerdSondenanordnungErl, Optional: true),
            new("bodentyp", "QuelleErdreichKiSicht.Bodentyp", KiDialogTexte.QerdBodentypName, KiParameterTyp.Auswahl, KiDialogTexte.QerdBodentypErl),
            new("klimazone", "QuelleErdreichKiSicht.Klimazone", KiDialogTexte.QerdKlimazoneName, KiParameterTyp.Auswahl, KiDialogTexte.QerdKlimazoneErl, Optional: true),
        },
        new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk), new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });

    /// <summary>
    /// Builds the buffer-source form with nine fields. "unbegrenzt", "temperatur_fest" and the
    /// "puffer" choice carry no Optional flag, and every other field is marked Optional.
    /// Temperatures use two different number types here: "quelltemperatur" is a Dezimal in "°C",
    /// while "vorlauf" and "ruecklauf" are GanzeZahl in "°C". Changing one of these types changes
    /// the KiParameterTyp passed for that field only. "regeneration" is a Dezimal in "kW", and
    /// "anschlusshoehe" carries no unit.
    /// </summary>
    private static KiDialog QuellePufferspeicher() => new(
        "Form_QuellePufferspeicher", KiDialogTexte.MaskeQuellePuffer,
        new KiDialogFeld[]
        {
            new("quelltemperatur", "QuellePufferspeicherKiSicht.Quelltemperatur", KiDialogTexte.QpufTemperaturName, KiParameterTyp.Dezimal, KiDialogTexte.QpufTemperaturErl, Einheit: "°C", Optional: true),
            new("spreizung", "QuellePufferspeicherKiSicht.Spreizung", KiDialogTexte.QpufSpreizungName, KiParameterTyp.Dezimal, KiDialogTexte.QpufSpreizungErl, Einheit: "K", Optional: true),
            new("regeneration", "QuellePufferspeicherKiSicht.Regeneration", KiDialogTexte.QpufRegenerationName, KiParameterTyp.Dezimal, KiDialogTexte.QpufRegenerationErl, Einheit: "kW", Optional: true),
            new("unbegrenzt", "QuellePufferspeicherKiSicht.Unbegrenzt", KiDialogTexte.QpufUnbegrenztName, KiParameterTyp.Ja_Nein, KiDialogTexte.QpufUnbegrenztErl),
            new("temperatur_fest", "QuellePufferspeicherKiSicht.TemperaturFest", KiDialogTexte.QpufFestName, KiParameterTyp.Ja_Nein, KiDialogTexte.QpufFestErl),
            new("vorlauf", "QuellePufferspeicherKiSicht.Vorlauf", KiDialogTexte.QpufVorlaufName, KiParameterTyp.GanzeZahl, KiDialogTexte.QpufVorlaufErl, Einheit: "°C", Optional: true),
            new("ruecklauf", "QuellePufferspeicherKiSicht.Ruecklauf", KiDialogTexte.QpufRuecklaufName, KiParameterTyp.GanzeZahl, KiDialogTexte.QpufRuecklaufErl, Einheit: "°C", Optional: true),
            new("anschlusshoehe", "QuellePufferspeicherKiSicht.Anschlusshoehe", KiDialogTexte.QpufAnschlusshoeheName, KiParameterTyp.Dezimal, KiDialogTexte.QpufAnschlusshoeheErl, Optional: true),
            new("puffer", "QuellePufferspeicherKiSicht.Puffer", KiDialogTexte.QpufPufferName, KiParameterTyp.Auswahl, KiDialogTexte.QpufPufferErl),
        },
        new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk), new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });
}
