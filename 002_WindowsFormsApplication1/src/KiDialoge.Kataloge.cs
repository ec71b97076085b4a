/*
 * Describes six editing masks as KiDialog values, each built by a private factory whose expression
 * body creates a new object on every call. Each description pairs a form name and a mask title
 * with a list of KiDialogFeld entries and a list of KiDialogKnopf entries. A field couples a
 * snake_case key with a dotted path that starts with a name ending in KiSicht, a label and
 * explanation from KiDialogTexte, and a KiParameterTyp. It may also carry a unit, numeric bounds,
 * a row identifier for list columns, or the unterzeileBeiZeile flag. The factories share no state
 * apart from the row identifier constant used by the usage-life table.
 */
using System.Globalization;
using KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Dialogbeschreibungen der Masken für die KI: je Maske Felder und Knöpfe.
    /// </summary>
    public static partial class KiDialoge
    {
        /// <summary>
        /// Pairs a selection of an existing cost factor with a free word for a new name, both
        /// mapped onto KostenfaktorKatalogKiSicht. Neither field passes a unit, bounds or a row
        /// identifier, so each entry holds only key, path, texts and type. It is the only dialog
        /// here whose button list has a single entry: OK, with no Abbrechen button beside it.
        /// </summary>
        private static KiDialog Kostenfaktorkatalog() => new KiDialog(
            "Form_KostenAdmin", KiDialogTexte.MaskeKostenfaktorkatalog,
            [
                new KiDialogFeld("kostenfaktor", "KostenfaktorKatalogKiSicht.Kostenfaktor", KiDialogTexte.KfkFaktorName, KiParameterTyp.Auswahl, KiDialogTexte.KfkFaktorErl),
                new KiDialogFeld("neuer_name", "KostenfaktorKatalogKiSicht.NeuerName", KiDialogTexte.KfkNeuName, KiParameterTyp.Wort, KiDialogTexte.KfkNeuErl),
            ],
            [new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk)]);

        /// <summary>
        /// Declares twelve fields in a fixed order: the CO2e mode switch, the selections of
        /// emission type and emission value, the five properties of the type (art_*), then the
        /// source, number and two switches of the value (wert*). The three Ja fields pass null as
        /// unit and false as the next argument, a pattern the other dialogs repeat for most of
        /// their Ja fields. The two Zahl fields, art_gwp and wert, have no unit and no bounds. The
        /// buttons are OK and Abbrechen.
        /// </summary>
        private static KiDialog Emissionskatalog() => new KiDialog(
            "Form_Emissionskatalog", KiDialogTexte.MaskeEmissionskatalog,
            [
                new KiDialogFeld("als_co2e", "EmissionskatalogKiSicht.AlsCo2e", KiDialogTexte.EmkModusName, KiParameterTyp.Ja, KiDialogTexte.EmkModusErl, null, false),
                new KiDialogFeld("emissionsart", "EmissionskatalogKiSicht.Emissionsart", KiDialogTexte.EmkArtName, KiParameterTyp.Auswahl, KiDialogTexte.EmkArtErl),
                new KiDialogFeld("emissionswert", "EmissionskatalogKiSicht.Emissionswert", KiDialogTexte.EmkWertName, KiParameterTyp.Auswahl, KiDialogTexte.EmkWertErl),
                new KiDialogFeld("art_kuerzel", "EmissionskatalogKiSicht.ArtKuerzel", KiDialogTexte.EmkKuerzelName, KiParameterTyp.Wort, KiDialogTexte.EmkKuerzelErl),
                new KiDialogFeld("art_name", "EmissionskatalogKiSicht.ArtName", KiDialogTexte.EmkNameName, KiParameterTyp.Wort, KiDialogTexte.EmkNameErl),
                new KiDialogFeld("art_einheit", "EmissionskatalogKiSicht.ArtEinheit", KiDialogTexte.EmkEinheitName, KiParameterTyp.Auswahl, KiDialogTexte.EmkEinheitErl),
                new KiDialogFeld("art_gwp", "EmissionskatalogKiSicht.ArtGwp", KiDialogTexte.EmkGwpName, KiParameterTyp.Zahl, KiDialogTexte.EmkGwpErl),
                new KiDialogFeld("art_quelle", "EmissionskatalogKiSicht.ArtQuelle", KiDialogTexte.EmkArtQuelleName, KiParameterTyp.Wort, KiDialogTexte.EmkArtQuelleErl),
                new KiDialogFeld("wert_quelle", "EmissionskatalogKiSicht.WertQuelle", KiDialogTexte.EmkWertQuelleName, KiParameterTyp.Wort, KiDialogTexte.EmkWertQuelleErl),
                new KiDialogFeld("wert", "EmissionskatalogKiSicht.Wert", KiDialogTexte.EmkWertZahlName, KiParameterTyp.Zahl, KiDialogTexte.EmkWertZahlErl),
                new KiDialogFeld("wert_ist_co2e", "EmissionskatalogKiSicht.WertIstCo2e", KiDialogTexte.EmkWertCo2eName, KiParameterTyp.Ja, KiDialogTexte.EmkWertCo2eErl, null, false),
                new KiDialogFeld("wert_als_vorlage", "EmissionskatalogKiSicht.WertAlsVorlage", KiDialogTexte.EmkWertVorlageName, KiParameterTyp.Ja, KiDialogTexte.EmkWertVorlageErl, null, false),
            ],
            [
                new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
            ]);

        /// <summary>
        /// Row identifier shared by all six row fields of the usage-life table, so they cannot end
        /// up with different identifiers. Betriebskalender passes its identifier, "Nummer", as a
        /// literal at each use instead.
        /// </summary>
        private const string ZEILENKENNZEICHEN_NUTZUNGSDAUER = "Positionsart";

        /// <summary>
        /// Splits into three groups: a search word, five neue_* fields that describe a new entry,
        /// and six columns of NutzungsdauerKiSicht.Zeilen[], the only fields here given
        /// ZEILENKENNZEICHEN_NUTZUNGSDAUER. Useful life and tax depreciation are given in
        /// EinheitJahre with no bounds. Repair and maintenance carry "%" with bounds 0 to 100, both
        /// for the new entry and in the rows. A wartung value of 120, for example, lies above the
        /// declared zahlMax of 100. The row path InstandsetzungProzent differs from the new-entry
        /// path NeueInstandsetzung, so the two paths are not a fixed prefix apart. The buttons are
        /// Speichern, OK and Abbrechen.
        /// </summary>
        private static KiDialog Nutzungsdauer() => new KiDialog(
            "Form_Nutzungsdauer", KiDialogTexte.MaskeNutzungsdauer,
            [
                new KiDialogFeld("suche", "NutzungsdauerKiSicht.Suche", KiDialogTexte.NudSucheName, KiParameterTyp.Wort, KiDialogTexte.NudSucheErl),
                new KiDialogFeld("neue_technik", "NutzungsdauerKiSicht.NeueTechnik", KiDialogTexte.NudTechnikName, KiParameterTyp.Auswahl, KiDialogTexte.NudTechnikErl),
                new KiDialogFeld("neue_positionsart", "NutzungsdauerKiSicht.NeuePositionsart", KiDialogTexte.NudArtName, KiParameterTyp.Wort, KiDialogTexte.NudArtErl),
                new KiDialogFeld("neue_nutzungsdauer", "NutzungsdauerKiSicht.NeueNutzungsdauer", KiDialogTexte.NudNeuWertName, KiParameterTyp.Zahl, KiDialogTexte.NudNeuWertErl, KiDialogTexte.EinheitJahre),
                new KiDialogFeld("neue_afa", "NutzungsdauerKiSicht.NeueAfa", KiDialogTexte.NudNeuAfaName, KiParameterTyp.Zahl, KiDialogTexte.NudNeuAfaErl, KiDialogTexte.EinheitJahre),
                new KiDialogFeld("neue_instandsetzung", "NutzungsdauerKiSicht.NeueInstandsetzung", KiDialogTexte.NudNeuInstandsetzungName, KiParameterTyp.Zahl, KiDialogTexte.NudNeuInstandsetzungErl, "%", zahlMin: 0, zahlMax: 100),
                new KiDialogFeld("neue_wartung", "NutzungsdauerKiSicht.NeueWartung", KiDialogTexte.NudNeuWartungName, KiParameterTyp.Zahl, KiDialogTexte.NudNeuWartungErl, "%", zahlMin: 0, zahlMax: 100),
                new KiDialogFeld("nutzungsdauer", "NutzungsdauerKiSicht.Zeilen[].Nutzungsdauer", KiDialogTexte.NudWertName, KiParameterTyp.Zahl, KiDialogTexte.NudWertErl, KiDialogTexte.EinheitJahre, zeilenKennzeichen: ZEILENKENNZEICHEN_NUTZUNGSDAUER),
                new KiDialogFeld("afa_steuerlich", "NutzungsdauerKiSicht.Zeilen[].AfaSteuerlich", KiDialogTexte.NudAfaName, KiParameterTyp.Zahl, KiDialogTexte.NudAfaErl, KiDialogTexte.EinheitJahre, zeilenKennzeichen: ZEILENKENNZEICHEN_NUTZUNGSDAUER),
                new KiDialogFeld("instandsetzung", "NutzungsdauerKiSicht.Zeilen[].InstandsetzungProzent", KiDialogTexte.NudInstandsetzungName, KiParameterTyp.Zahl, KiDialogTexte.NudInstandsetzungErl, "%", zahlMin: 0, zahlMax: 100, zeilenKennzeichen: ZEILENKENNZEICHEN_NUTZUNGSDAUER),
                new KiDialogFeld("wartung", "NutzungsdauerKiSicht.Zeilen[].WartungProzent", KiDialogTexte.NudWartungName, KiParameterTyp.Zahl, KiDialogTexte.NudWartungErl, "%", zahlMin: 0, zahlMax: 100, zeilenKennzeichen: ZEILENKENNZEICHEN_NUTZUNGSDAUER),
                new KiDialogFeld("quelle", "NutzungsdauerKiSicht.Zeilen[].Quelle", KiDialogTexte.NudQuelleName, KiParameterTyp.Wort, KiDialogTexte.NudQuelleErl, zeilenKennzeichen: ZEILENKENNZEICHEN_NUTZUNGSDAUER),
            ],
            [
                new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
                new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
            ]);

        /// <summary>
        /// The calendar selection is the only field in this file with unterzeileBeiZeile set to
        /// true. The four fixed holiday periods reuse one label template each for from and to,
        /// filled by string.Format with the period number. For ferien2_von, BkalVonName is
        /// formatted with 2. The label follows the current culture at the time of the call, and a
        /// template whose format items go beyond {0} would throw FormatException. All from and to
        /// fields are Ganzzahl with bounds 1 to 365. The further periods are a list under
        /// WeitereFerien[] with the row identifier "Nummer". The holiday factor is a percentage
        /// from 0 to 100.
        /// </summary>
        private static KiDialog Betriebskalender() => new KiDialog(
            "Form_Betriebskalender", KiDialogTexte.MaskeBetriebskalender,
            [
                new KiDialogFeld("kalender", "BetriebskalenderKiSicht.Kalender", KiDialogTexte.BkalKalenderName, KiParameterTyp.Auswahl, KiDialogTexte.BkalKalenderErl, unterzeileBeiZeile: true),
                new KiDialogFeld("bezeichnung", "BetriebskalenderKiSicht.Bezeichnung", KiDialogTexte.BkalBezeichnungName, KiParameterTyp.Wort, KiDialogTexte.BkalBezeichnungErl, null, false),
                new KiDialogFeld("bundesland", "BetriebskalenderKiSicht.Bundesland", KiDialogTexte.BkalBundeslandName, KiParameterTyp.Auswahl, KiDialogTexte.BkalBundeslandErl),
                new KiDialogFeld("feiertag_wie_sonntag", "BetriebskalenderKiSicht.FeiertagWieSonntag", KiDialogTexte.BkalFeiertagName, KiParameterTyp.Ja, KiDialogTexte.BkalFeiertagErl, null, false),
                new KiDialogFeld("ferien1_von", "BetriebskalenderKiSicht.Ferien1Von", string.Format(CultureInfo.CurrentCulture, KiDialogTexte.BkalVonName, 1), KiParameterTyp.Ganzzahl, KiDialogTexte.BkalFerienErl, zahlMin: 1, zahlMax: 365),
                new KiDialogFeld("ferien1_bis", "BetriebskalenderKiSicht.Ferien1Bis", string.Format(CultureInfo.CurrentCulture, KiDialogTexte.BkalBisName, 1), KiParameterTyp.Ganzzahl, KiDialogTexte.BkalFerienErl, zahlMin: 1, zahlMax: 365),
                new KiDialogFeld("ferien2_von", "BetriebskalenderKiSicht.Ferien2Von", string.Format(CultureInfo.CurrentCulture, KiDialogTexte.BkalVonName, 2), KiParameterTyp.Ganzzahl, KiDialogTexte.BkalFerienErl, zahlMin: 1, zahlMax: 365),
                new KiDialogFeld("ferien2_bis", "BetriebskalenderKiSicht.Ferien2Bis", string.Format(CultureInfo.CurrentCulture, KiDialogTexte.BkalBisName, 2), KiParameterTyp.Ganzzahl, KiDialogTexte.BkalFerienErl, zahlMin: 1, zahlMax: 365),
                new KiDialogFeld("ferien3_von", "BetriebskalenderKiSicht.Ferien3Von", string.Format(CultureInfo.CurrentCulture, KiDialogTexte.BkalVonName, 3), KiParameterTyp.Ganzzahl, KiDialogTexte.BkalFerienErl, zahlMin: 1, zahlMax: 365),
                new KiDialogFeld("ferien3_bis", "BetriebskalenderKiSicht.Ferien3Bis", string.Format(CultureInfo.CurrentCulture, KiDialogTexte.BkalBisName, 3), KiParameterTyp.Ganzzahl, KiDialogTexte.BkalFerienErl, zahlMin: 1, zahlMax: 365),
                new KiDialogFeld("ferien4_von", "BetriebskalenderKiSicht.Ferien4Von", string.Format(CultureInfo.CurrentCulture, KiDialogTexte.BkalVonName, 4), KiParameterTyp.Ganzzahl, KiDialogTexte.BkalFerienErl, zahlMin: 1, zahlMax: 365),
                new KiDialogFeld("ferien4_bis", "BetriebskalenderKiSicht.Ferien4Bis", string.Format(CultureInfo.CurrentCulture, KiDialogTexte.BkalBisName, 4), KiParameterTyp.Ganzzahl, KiDialogTexte.BkalFerienErl, zahlMin: 1, zahlMax: 365),
                new KiDialogFeld("weitere_ferien_name", "BetriebskalenderKiSicht.WeitereFerien[].Name", KiDialogTexte.BkalListeNameName, KiParameterTyp.Wort, KiDialogTexte.BkalListeErl, zeilenKennzeichen: "Nummer"),
                new KiDialogFeld("weitere_ferien_von", "BetriebskalenderKiSicht.WeitereFerien[].Von", KiDialogTexte.BkalListeVonName, KiParameterTyp.Ganzzahl, KiDialogTexte.BkalListeErl, zahlMin: 1, zahlMax: 365, zeilenKennzeichen: "Nummer"),
                new KiDialogFeld("weitere_ferien_bis", "BetriebskalenderKiSicht.WeitereFerien[].Bis", KiDialogTexte.BkalListeBisName, KiParameterTyp.Ganzzahl, KiDialogTexte.BkalListeErl, zahlMin: 1, zahlMax: 365, zeilenKennzeichen: "Nummer"),
                new KiDialogFeld("ferienfaktor", "BetriebskalenderKiSicht.Ferienfaktor", KiDialogTexte.BkalFaktorName, KiParameterTyp.Zahl, KiDialogTexte.BkalFaktorErl, "%", zahlMin: 0, zahlMax: 100),
                new KiDialogFeld("ferien_wie_sonntag", "BetriebskalenderKiSicht.FerienWieSonntag", KiDialogTexte.BkalFerienSonntagName, KiParameterTyp.Ja, KiDialogTexte.BkalFerienSonntagErl, null, false),
                new KiDialogFeld("ferien_kuerzen", "BetriebskalenderKiSicht.FerienKuerzen", KiDialogTexte.BkalKuerzenName, KiParameterTyp.Ja, KiDialogTexte.BkalKuerzenErl, null, false),
            ],
            [
                new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
                new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
            ]);

        /// <summary>
        /// Declares thirteen fields and passes null instead of a button list, the only dialog here
        /// without buttons. The three class switches share one explanation, PausKlasseErl. Besides
        /// the Ja fields, the selections vorlage and sperrprofil also pass null and false, while
        /// uebergabeart does not. Heizgrenze carries °C without bounds. Anlagenvolumen in l,
        /// Mindestlaufzeit in min and the unitless Startziel set only a lower bound of 0.
        /// Deckungsziel is the only percentage here, bounded from 0 to 100.
        /// </summary>
        private static KiDialog PufferAuslegung() => new KiDialog(
            "Form_PufferAuslegung", KiDialogTexte.MaskePufferAuslegung,
            [
                new KiDialogFeld("klasse_heizung", "PufferAuslegungKiSicht.KlasseHeizung", KiDialogTexte.PausKlasseHeizungName, KiParameterTyp.Ja, KiDialogTexte.PausKlasseErl, null, false),
                new KiDialogFeld("klasse_brauchwasser", "PufferAuslegungKiSicht.KlasseBrauchwasser", KiDialogTexte.PausKlasseBrauchwasserName, KiParameterTyp.Ja, KiDialogTexte.PausKlasseErl, null, false),
                new KiDialogFeld("klasse_prozess", "PufferAuslegungKiSicht.KlasseProzess", KiDialogTexte.PausKlasseProzessName, KiParameterTyp.Ja, KiDialogTexte.PausKlasseErl, null, false),
                new KiDialogFeld("vorlage", "PufferAuslegungKiSicht.Vorlage", KiDialogTexte.PausVorlageName, KiParameterTyp.Auswahl, KiDialogTexte.PausVorlageErl, null, false),
                new KiDialogFeld("geregelt", "PufferAuslegungKiSicht.Geregelt", KiDialogTexte.PausGeregeltName, KiParameterTyp.Ja, KiDialogTexte.PausGeregeltErl, null, false),
                new KiDialogFeld("zweiterzeuger_frei", "PufferAuslegungKiSicht.ZweiterzeugerFrei", KiDialogTexte.PausZweitName, KiParameterTyp.Ja, KiDialogTexte.PausZweitErl, null, false),
                new KiDialogFeld("uebergabeart", "PufferAuslegungKiSicht.Uebergabeart", KiDialogTexte.PausUebergabeName, KiParameterTyp.Auswahl, KiDialogTexte.PausUebergabeErl),
                new KiDialogFeld("heizgrenze", "PufferAuslegungKiSicht.Heizgrenze", KiDialogTexte.PausHeizgrenzeName, KiParameterTyp.Zahl, KiDialogTexte.PausHeizgrenzeErl, "°C"),
                new KiDialogFeld("anlagenvolumen", "PufferAuslegungKiSicht.Anlagenvolumen", KiDialogTexte.PausAnlagenvolumenName, KiParameterTyp.Zahl, KiDialogTexte.PausAnlagenvolumenErl, "l", zahlMin: 0),
                new KiDialogFeld("sperrprofil", "PufferAuslegungKiSicht.Sperrprofil", KiDialogTexte.PausSperrprofilName, KiParameterTyp.Auswahl, KiDialogTexte.PausSperrprofilErl, null, false),
                new KiDialogFeld("mindestlaufzeit", "PufferAuslegungKiSicht.Mindestlaufzeit", KiDialogTexte.PausMindestlaufzeitName, KiParameterTyp.Zahl, KiDialogTexte.PausMindestlaufzeitErl, "min", zahlMin: 0),
                new KiDialogFeld("startziel", "PufferAuslegungKiSicht.Startziel", KiDialogTexte.PausStartzielName, KiParameterTyp.Zahl, KiDialogTexte.PausStartzielErl, zahlMin: 0),
                new KiDialogFeld("deckungsziel", "PufferAuslegungKiSicht.Deckungsziel", KiDialogTexte.PausDeckungszielName, KiParameterTyp.Zahl, KiDialogTexte.PausDeckungErl, "%", zahlMin: 0, zahlMax: 100),
            ],
            null);

        /// <summary>
        /// Declares nine fields with no units, bounds or row identifiers. Nothing in the
        /// description ties empfehlung_von to empfehlung_bis, so a from value of 10 with a to value
        /// of 5 passes both field entries unchanged. The key bezeichnung also occurs in
        /// Betriebskalender, so a key names a field only within its own dialog. Only ist_erloes
        /// passes null and false. Wiederholperiode is Ganzzahl without a lower bound, and the
        /// buttons are OK and Abbrechen.
        /// </summary>
        private static KiDialog Vorlagenposition() => new KiDialog(
            "Form_VorlagenPosition", KiDialogTexte.MaskeVorlagenposition,
            [
                new KiDialogFeld("bezeichnung", "VorlagenPositionKiSicht.Bezeichnung", KiDialogTexte.VopBezeichnungName, KiParameterTyp.Wort, KiDialogTexte.VopBezeichnungErl),
                new KiDialogFeld("kostenart", "VorlagenPositionKiSicht.Kostenart", KiDialogTexte.VopKostenartName, KiParameterTyp.Auswahl, KiDialogTexte.VopKostenartErl),
                new KiDialogFeld("ist_erloes", "VorlagenPositionKiSicht.IstErloes", KiDialogTexte.VopErloesName, KiParameterTyp.Ja, KiDialogTexte.VopErloesErl, null, false),
                new KiDialogFeld("positionsart", "VorlagenPositionKiSicht.Positionsart", KiDialogTexte.VopPositionsartName, KiParameterTyp.Auswahl, KiDialogTexte.VopPositionsartErl),
                new KiDialogFeld("empfehlung_von", "VorlagenPositionKiSicht.EmpfehlungVon", KiDialogTexte.VopVonName, KiParameterTyp.Zahl, KiDialogTexte.VopVonErl),
                new KiDialogFeld("empfehlung_bis", "VorlagenPositionKiSicht.EmpfehlungBis", KiDialogTexte.VopBisName, KiParameterTyp.Zahl, KiDialogTexte.VopBisErl),
                new KiDialogFeld("ersatz_fuehren", "VorlagenPositionKiSicht.ErsatzFuehren", KiDialogTexte.VopErsatzName, KiParameterTyp.Auswahl, KiDialogTexte.VopErsatzErl),
                new KiDialogFeld("restwert_ansetzen", "VorlagenPositionKiSicht.RestwertAnsetzen", KiDialogTexte.VopRestwertName, KiParameterTyp.Auswahl, KiDialogTexte.VopRestwertErl),
                new KiDialogFeld("wiederholperiode", "VorlagenPositionKiSicht.Wiederholperiode", KiDialogTexte.VopWiederholperiodeName, KiParameterTyp.Ganzzahl, KiDialogTexte.VopWiederholperiodeErl),
            ],
            [
                new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
            ]);
    }
}
