/*
 * Builds declarative descriptions of three input masks as private factory methods on the static
 * partial class KiDialoge. Each method returns a new KiDialog made from an identifier string, a
 * mask title from KiDialogTexte, an array of KiDialogFeld entries and, for two of the masks, an
 * array of KiDialogKnopf buttons. A KiDialogFeld pairs a short key with a dotted path into a view
 * object and carries a display name, a parameter type, an explanatory text and optional unit,
 * bounds and flags. The methods share no state and need no call order, because every call builds
 * fresh arrays and objects.
 */
using System.Linq;
using KiKern;

namespace WindowsFormsApplication1;

public static partial class KiDialoge
{
    /// <summary>
    /// Describes the refrigeration plant mask as one flat list of fields, in the order given here,
    /// ending with the blocking-time group. Only the first field, the "anlage" value list, sets
    /// aktualisiert: true. Keys and paths are independent strings: key "sperrzeit" targets the
    /// Sperrung property, and key "vorschlag_grenzleistungszahl" targets
    /// KopplungGrenzleistungszahlVorschlag. Several entries reuse texts with other prefixes (Sok,
    /// Wpa, Erz), so editing those texts also changes other masks. Five fields combine pflicht with
    /// schreibgeschuetzt and type Text: vorschlag_grenzleistungszahl, teillast_weg,
    /// verdichterregelung, taktverlustfaktor_cd and kennfeld_randweg.
    /// </summary>
    private static KiDialog KaeltemaschineAnlage()
    {
        // Bounds are given per field and are not uniform: inbetriebnahmejahr is an integer limited
        // to 2000 through 2100, and hilfsstrom runs from 0.000 to 99.999 with unit "%". Some
        // fields have a lower bound but no upper one, such as kopplung_hochdruck_max and the two
        // kW limits, which only require a value of at least 0. Several required fields carry no
        // bounds at all, such as sorption_vorlauf, sorption_freigabe and both sperrzeit hour
        // fields. The final array adds two buttons, "ok" and "abbrechen", mapped to the control
        // names btn_OK and btn_Abbrechen.
        return new KiDialog(
            "KaeltemaschineAnlage",
            KiDialogTexte.MaskeKaeltemaschineAnlage,
            new[]
            {
                new KiDialogFeld("anlage", "KaeltemaschineAnlageKiSicht.Anlage", KiDialogTexte.KmaAnlageName,
                    KiParameterTyp.Werteliste, KiDialogTexte.KmaAnlageErl,
                    pflicht: true, aktualisiert: true),
                new KiDialogFeld("inbetriebnahmejahr", "KaeltemaschineAnlageKiSicht.Inbetriebnahmejahr",
                    KiDialogTexte.KmaJahrName,
                    KiParameterTyp.Ganzzahl, KiDialogTexte.KmaJahrErl,
                    pflicht: true, min: 2000, max: 2100),
                new KiDialogFeld("bezeichner", "KaeltemaschineAnlageKiSicht.Bezeichner", KiDialogTexte.KmaNameName,
                    KiParameterTyp.Text, KiDialogTexte.KmaNameErl),
                new KiDialogFeld("anzahl", "KaeltemaschineAnlageKiSicht.Anzahl", KiDialogTexte.KmaAnzahlName,
                    KiParameterTyp.Ganzzahl, KiDialogTexte.KmaAnzahlErl, min: 1),
                new KiDialogFeld("kuehl_vorlauf", "KaeltemaschineAnlageKiSicht.KuehlVorlauf", KiDialogTexte.KmaVorlaufName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.KmaVorlaufErl, einheit: "°C",
                    pflicht: true, min: -20, max: 30),
                new KiDialogFeld("hilfsstrom", "KaeltemaschineAnlageKiSicht.Hilfsstrom", KiDialogTexte.KmaHilfsstromName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.KmaHilfsstromErl, einheit: "%",
                    pflicht: true, min: 0.000, max: 99.999),
                new KiDialogFeld("kuehltraeger", "KaeltemaschineAnlageKiSicht.Kuehltraeger", KiDialogTexte.KmaTraegerName,
                    KiParameterTyp.Werteliste, KiDialogTexte.KmaTraegerErl,
                    pflicht: true),
                new KiDialogFeld("eigener_zaehler", "KaeltemaschineAnlageKiSicht.EigenerZaehler", KiDialogTexte.KmaZaehlerName,
                    KiParameterTyp.Ja_Nein, KiDialogTexte.KmaZaehlerErl),
                new KiDialogFeld("rueckkuehlwerk", "KaeltemaschineAnlageKiSicht.Rueckkuehlwerk", KiDialogTexte.KmaRueckkuehlwerkName,
                    KiParameterTyp.Werteliste, KiDialogTexte.KmaRueckkuehlwerkErl,
                    pflicht: true),
                new KiDialogFeld("kopplung_aktiv", "KaeltemaschineAnlageKiSicht.KopplungAktiv", KiDialogTexte.KmaKopplungName,
                    KiParameterTyp.Ja_Nein, KiDialogTexte.KmaKopplungErl),
                new KiDialogFeld("kopplung_fuehrung", "KaeltemaschineAnlageKiSicht.KopplungFuehrung", KiDialogTexte.KmaKopplungFuehrungName,
                    KiParameterTyp.Werteliste, KiDialogTexte.KmaKopplungFuehrungErl),
                new KiDialogFeld("kopplung_kond_vorlauf_max", "KaeltemaschineAnlageKiSicht.KopplungKondVorlaufMax", KiDialogTexte.KmaKopplungKondName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.KmaKopplungKondErl, einheit: "°C",
                    pflicht: true, min: 20, max: 95),
                new KiDialogFeld("kopplung_graedigkeit", "KaeltemaschineAnlageKiSicht.KopplungGraedigkeit", KiDialogTexte.KmaKopplungGraedigkeitName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.KmaKopplungGraedigkeitErl, einheit: "K",
                    pflicht: true, min: 0, max: 20),
                new KiDialogFeld("kopplung_waermeziel", "KaeltemaschineAnlageKiSicht.KopplungWaermeziel", KiDialogTexte.KmaKopplungWaermezielName,
                    KiParameterTyp.Werteliste, KiDialogTexte.KmaKopplungWaermezielErl,
                    pflicht: true),
                new KiDialogFeld("kopplung_kaelteziel", "KaeltemaschineAnlageKiSicht.KopplungKaelteziel", KiDialogTexte.KmaKopplungKaeltezielName,
                    KiParameterTyp.Werteliste, KiDialogTexte.KmaKopplungKaeltezielErl,
                    pflicht: true),
                new KiDialogFeld("kopplung_grenzleistungszahl", "KaeltemaschineAnlageKiSicht.KopplungGrenzleistungszahl", KiDialogTexte.KmaWrgEgName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.KmaWrgEgErl,
                    pflicht: true, min: 1, max: 20),
                new KiDialogFeld("vorschlag_grenzleistungszahl", "KaeltemaschineAnlageKiSicht.KopplungGrenzleistungszahlVorschlag", KiDialogTexte.KmaWrgVorschlagName,
                    KiParameterTyp.Text, KiDialogTexte.KmaWrgVorschlagErl,
                    pflicht: true, schreibgeschuetzt: true),
                new KiDialogFeld("kopplung_hochdruck_max", "KaeltemaschineAnlageKiSicht.KopplungHochdruckMax", KiDialogTexte.KmaWrgHochdruckName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.KmaWrgHochdruckErl, einheit: "bar",
                    pflicht: true, min: 0),
                new KiDialogFeld("kopplung_wrg_leistung_max", "KaeltemaschineAnlageKiSicht.KopplungWrgLeistungMax", KiDialogTexte.KmaWrgLeistungName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.KmaWrgLeistungErl, einheit: "kW",
                    pflicht: true, min: 0),
                new KiDialogFeld("kopplung_wrg_ueberschuss", "KaeltemaschineAnlageKiSicht.KopplungWrgUeberschuss", KiDialogTexte.KmaWrgUeberschussName,
                    KiParameterTyp.Werteliste, KiDialogTexte.KmaWrgUeberschussErl,
                    pflicht: true),
                new KiDialogFeld("sorption_weg", "KaeltemaschineAnlageKiSicht.SorptionWeg", KiDialogTexte.SokWegName,
                    KiParameterTyp.Werteliste, KiDialogTexte.SokWegErl,
                    pflicht: true),
                new KiDialogFeld("sorption_traeger", "KaeltemaschineAnlageKiSicht.SorptionTraeger", KiDialogTexte.SokTraegerName,
                    KiParameterTyp.Werteliste, KiDialogTexte.SokTraegerErl,
                    pflicht: true),
                new KiDialogFeld("sorption_leistung_max", "KaeltemaschineAnlageKiSicht.SorptionLeistungMax", KiDialogTexte.SokLeistungName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.SokLeistungErl, einheit: "kW",
                    pflicht: true, min: 0),
                new KiDialogFeld("sorption_vorlauf", "KaeltemaschineAnlageKiSicht.SorptionVorlauf", KiDialogTexte.SokVorlaufName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.SokVorlaufErl, einheit: "°C",
                    pflicht: true),
                new KiDialogFeld("sorption_fuehrung", "KaeltemaschineAnlageKiSicht.SorptionFuehrung", KiDialogTexte.SokFuehrungName,
                    KiParameterTyp.Werteliste, KiDialogTexte.SokFuehrungErl),
                new KiDialogFeld("sorption_freigabe", "KaeltemaschineAnlageKiSicht.SorptionFreigabe", KiDialogTexte.SokFreigabeName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.SokFreigabeErl, einheit: "°C",
                    pflicht: true),
                new KiDialogFeld("sorption_bindung", "KaeltemaschineAnlageKiSicht.SorptionBindung", KiDialogTexte.SokBindungName,
                    KiParameterTyp.Werteliste, KiDialogTexte.SokBindungErl,
                    pflicht: true),
                new KiDialogFeld("sorption_quellen", "KaeltemaschineAnlageKiSicht.SorptionQuellen", KiDialogTexte.SokQuellenName,
                    KiParameterTyp.Text, KiDialogTexte.SokQuellenErl,
                    pflicht: true),
                new KiDialogFeld("sorption_puffer", "KaeltemaschineAnlageKiSicht.SorptionPuffer", KiDialogTexte.SokPufferName,
                    KiParameterTyp.Werteliste, KiDialogTexte.SokPufferErl,
                    pflicht: true),
                new KiDialogFeld("sorption_puffer_lader", "KaeltemaschineAnlageKiSicht.SorptionPufferLader", KiDialogTexte.SokPufferLaderName,
                    KiParameterTyp.Text, KiDialogTexte.SokPufferLaderErl,
                    pflicht: true),
                new KiDialogFeld("sorption_abwaerme_profil", "KaeltemaschineAnlageKiSicht.SorptionAbwaermeProfil", KiDialogTexte.SokAbwaermeProfilName,
                    KiParameterTyp.Werteliste, KiDialogTexte.SokAbwaermeProfilErl,
                    pflicht: true),
                new KiDialogFeld("sorption_temperatur_profil", "KaeltemaschineAnlageKiSicht.SorptionTemperaturProfil", KiDialogTexte.SokTemperaturProfilName,
                    KiParameterTyp.Werteliste, KiDialogTexte.SokTemperaturProfilErl,
                    pflicht: true),
                new KiDialogFeld("teillast_weg", "KaeltemaschineAnlageKiSicht.TeillastWeg", KiDialogTexte.KmaTeillastWegName,
                    KiParameterTyp.Text, KiDialogTexte.KmaTeillastWegErl,
                    pflicht: true, schreibgeschuetzt: true),
                new KiDialogFeld("verdichterregelung", "KaeltemaschineAnlageKiSicht.Verdichterregelung", KiDialogTexte.KmaRegelungName,
                    KiParameterTyp.Text, KiDialogTexte.KmaRegelungErl,
                    pflicht: true, schreibgeschuetzt: true),
                new KiDialogFeld("taktverlustfaktor_cd", "KaeltemaschineAnlageKiSicht.TaktverlustfaktorCd", KiDialogTexte.KmaCdName,
                    KiParameterTyp.Text, KiDialogTexte.KmaCdErl,
                    pflicht: true, schreibgeschuetzt: true),
                new KiDialogFeld("kennfeld_randweg", "KaeltemaschineAnlageKiSicht.KennfeldRandweg", KiDialogTexte.KmaRandwegName,
                    KiParameterTyp.Text, KiDialogTexte.KmaRandwegErl,
                    pflicht: true, schreibgeschuetzt: true),
                new KiDialogFeld("sperrzeit", "KaeltemaschineAnlageKiSicht.Sperrung", KiDialogTexte.WpaSperrungName,
                    KiParameterTyp.Ja_Nein, KiDialogTexte.ErzSperrungErl),
                new KiDialogFeld("sperrzeit_von", "KaeltemaschineAnlageKiSicht.SperrzeitVon", KiDialogTexte.WpaSperrzeitVonName,
                    KiParameterTyp.Ganzzahl, KiDialogTexte.WpaSperrzeitVonErl, einheit: "h/Tag",
                    pflicht: true),
                new KiDialogFeld("sperrzeit_bis", "KaeltemaschineAnlageKiSicht.SperrzeitBis", KiDialogTexte.WpaSperrzeitBisName,
                    KiParameterTyp.Ganzzahl, KiDialogTexte.WpaSperrzeitBisErl, einheit: "h/Tag",
                    pflicht: true),
                new KiDialogFeld("sperrfenster", "KaeltemaschineAnlageKiSicht.Sperrfenster", KiDialogTexte.WpaSperrfensterName,
                    KiParameterTyp.Text, KiDialogTexte.ErzSperrfensterErl,
                    pflicht: true)
            },
            new[]
            {
                new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
            });
    }

    /// <summary>
    /// Describes the building-component construction mask in four groups. First come single values
    /// for the whole construction, including window values and the solar absorption and emission
    /// coefficients, each bounded to 0 through 1 where they are fractions. Next come per-layer
    /// fields, then three read-only totals, and last the entry produced by Ladestandfeld for the
    /// same view prefix. As in the plant mask, only the first field, "aufbau", sets aktualisiert:
    /// true. The buttons are "speichern" and "beenden", not ok and cancel. The gruppe and klasse
    /// fields take their names from Bkat texts but their explanations from Bta texts.
    /// </summary>
    private static KiDialog Bauteilaufbau()
    {
        // Shared path prefix for every per-layer field. Concatenation gives paths such as
        // "BauteilaufbauKiSicht.Schichten[].Lambda". Every field built with this prefix also
        // passes indexFeld "Nummer", so a new layer field should follow the same pattern.
        const string schicht = "BauteilaufbauKiSicht.Schichten[].";

        // Among the layer fields, only schicht_dicke and schicht_luftschicht omit pflicht: true.
        // The thickness bounds are computed by BauteilaufbauCtrl.DickeMm from 0.0005 and 1.0 each
        // time this method runs, so changing that method moves both limits. The other layer bounds
        // are literal: lambda 0.005 to 500, rho 5 to 8000, cp 100 to 5000, abschnitt at least 1
        // and flaechenanteil 0 to 1. schicht_ebenensumme and the three sums summe_u, summe_rt_oben
        // and summe_rt_unten are required but read-only. absorptionsgrad and emissionsgrad share
        // the explanation BtaStrahlungErl, and the absorptionsgrad key targets the
        // AbsorptionsgradSolar property.
        return new KiDialog(
            "Bauteilaufbau",
            KiDialogTexte.MaskeBauteilaufbau,
            new[]
            {
                new KiDialogFeld("aufbau", "BauteilaufbauKiSicht.Aufbau", KiDialogTexte.BtaAufbauName,
                    KiParameterTyp.Werteliste, KiDialogTexte.BtaAufbauErl,
                    pflicht: true, aktualisiert: true),
                new KiDialogFeld("bezeichner", "BauteilaufbauKiSicht.Bezeichner", KiDialogTexte.BtaBezeichnerName,
                    KiParameterTyp.Text, KiDialogTexte.BtaBezeichnerErl),
                new KiDialogFeld("bauteilart", "BauteilaufbauKiSicht.Bauteilart", KiDialogTexte.BtaBauteilartName,
                    KiParameterTyp.Werteliste, KiDialogTexte.BtaBauteilartErl,
                    pflicht: true),
                new KiDialogFeld("gruppe", "BauteilaufbauKiSicht.Gruppe", KiDialogTexte.BkatGruppeName,
                    KiParameterTyp.Werteliste, KiDialogTexte.BtaGruppeErl,
                    pflicht: true),
                new KiDialogFeld("klasse", "BauteilaufbauKiSicht.Klasse", KiDialogTexte.BkatKlasseName,
                    KiParameterTyp.Werteliste, KiDialogTexte.BtaKlasseErl,
                    pflicht: true),
                new KiDialogFeld("beschreibung", "BauteilaufbauKiSicht.Beschreibung", KiDialogTexte.BtaBeschreibungName,
                    KiParameterTyp.Text, KiDialogTexte.BtaBeschreibungErl,
                    pflicht: true),
                new KiDialogFeld("quelle", "BauteilaufbauKiSicht.Quelle", KiDialogTexte.BtaQuelleName,
                    KiParameterTyp.Text, KiDialogTexte.BtaQuelleErl,
                    pflicht: true),
                new KiDialogFeld("fenster_ug", "BauteilaufbauKiSicht.FensterUg", KiDialogTexte.BtaFensterUgName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaFensterUgErl, einheit: "W/(m²·K)",
                    pflicht: true, min: 0.0),
                new KiDialogFeld("fenster_g", "BauteilaufbauKiSicht.FensterG", KiDialogTexte.BtaFensterGName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaFensterGErl,
                    pflicht: true, min: 0.0, max: 1.0),
                new KiDialogFeld("fenster_rahmenanteil", "BauteilaufbauKiSicht.FensterRahmenanteil", KiDialogTexte.BtaFensterRahmenName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaFensterRahmenErl,
                    pflicht: true, min: 0.0, max: 1.0),
                new KiDialogFeld("fenster_uf", "BauteilaufbauKiSicht.FensterUf", KiDialogTexte.BtaFensterUfName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaFensterUfErl, einheit: "W/(m²·K)",
                    pflicht: true, min: 0.0),
                new KiDialogFeld("fenster_psi_glasrand", "BauteilaufbauKiSicht.FensterPsiGlasrand", KiDialogTexte.BtaFensterPsiName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaFensterPsiErl, einheit: "W/(m·K)",
                    pflicht: true, min: 0.0),
                new KiDialogFeld("absorptionsgrad", "BauteilaufbauKiSicht.AbsorptionsgradSolar", KiDialogTexte.BtaAbsorptionName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaStrahlungErl,
                    pflicht: true, min: 0.0, max: 1.0),
                new KiDialogFeld("emissionsgrad", "BauteilaufbauKiSicht.Emissionsgrad", KiDialogTexte.BtaEmissionName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaStrahlungErl,
                    pflicht: true, min: 0.0, max: 1.0),
                new KiDialogFeld("schicht_baustoff", schicht + "Baustoff", KiDialogTexte.BtaSchichtBaustoffName,
                    KiParameterTyp.Werteliste, KiDialogTexte.BtaSchichtBaustoffErl,
                    pflicht: true, indexFeld: "Nummer"),
                new KiDialogFeld("schicht_dicke", schicht + "DickeMm", KiDialogTexte.BtaSchichtDickeName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaSchichtDickeErl, einheit: "mm",
                    min: BauteilaufbauCtrl.DickeMm(0.0005),
                    max: BauteilaufbauCtrl.DickeMm(1.0),
                    indexFeld: "Nummer"),
                new KiDialogFeld("schicht_lambda", schicht + "Lambda", KiDialogTexte.BtaSchichtLambdaName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaSchichtLambdaErl, einheit: "W/(m·K)",
                    pflicht: true, min: 0.005, max: 500, indexFeld: "Nummer"),
                new KiDialogFeld("schicht_rho", schicht + "Rho", KiDialogTexte.BtaSchichtRhoName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaSchichtRhoErl, einheit: "kg/m³",
                    pflicht: true, min: 5, max: 8000, indexFeld: "Nummer"),
                new KiDialogFeld("schicht_cp", schicht + "Cp", KiDialogTexte.BtaSchichtCpName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaSchichtCpErl, einheit: "J/(kg·K)",
                    pflicht: true, min: 100, max: 5000, indexFeld: "Nummer"),
                new KiDialogFeld("schicht_luftschicht", schicht + "IstLuftschicht", KiDialogTexte.BtaSchichtLuftschichtName,
                    KiParameterTyp.Ja_Nein, KiDialogTexte.BtaSchichtLuftschichtErl,
                    indexFeld: "Nummer"),
                new KiDialogFeld("schicht_abschnitt", schicht + "Abschnitt", KiDialogTexte.BtaSchichtAbschnittName,
                    KiParameterTyp.Ganzzahl, KiDialogTexte.BtaSchichtAbschnittErl,
                    pflicht: true, min: 1, indexFeld: "Nummer"),
                new KiDialogFeld("schicht_flaechenanteil", schicht + "Flaechenanteil", KiDialogTexte.BtaSchichtAnteilName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaSchichtAnteilErl,
                    pflicht: true, min: 0.0, max: 1.0, indexFeld: "Nummer"),
                new KiDialogFeld("schicht_ebenensumme", schicht + "Ebenensumme", KiDialogTexte.BtaSchichtEbenensummeName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaSchichtEbenensummeErl,
                    pflicht: true, schreibgeschuetzt: true, indexFeld: "Nummer"),
                new KiDialogFeld("summe_u", "BauteilaufbauKiSicht.SummeU", KiDialogTexte.BtaSummeUName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaSummeUErl, einheit: "W/(m²·K)",
                    pflicht: true, schreibgeschuetzt: true),
                new KiDialogFeld("summe_rt_oben", "BauteilaufbauKiSicht.SummeRtOben", KiDialogTexte.BtaRtObenName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaRtObenErl, einheit: "m²·K/W",
                    pflicht: true, schreibgeschuetzt: true),
                new KiDialogFeld("summe_rt_unten", "BauteilaufbauKiSicht.SummeRtUnten", KiDialogTexte.BtaRtUntenName,
                    KiParameterTyp.Kommazahl, KiDialogTexte.BtaRtUntenErl, einheit: "m²·K/W",
                    pflicht: true, schreibgeschuetzt: true),
                Ladestandfeld("BauteilaufbauKiSicht.")
            },
            new[]
            {
                new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
                new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden)
            });
    }

    /// <summary>
    /// Builds the zone inspector mask without listing its fields here. All of them come from
    /// KiKonditionierungsfelder.ZonenDialogfelder, so a change to that source changes this mask.
    /// The constructor call passes only three arguments, with no button array, unlike the two masks
    /// above.
    /// </summary>
    private static KiDialog ZonenInspektor()
    {
        // ToArray, from the System.Linq import, turns the returned sequence into the array the
        // constructor takes. Each call to ZonenInspektor calls ZonenDialogfelder again, so the
        // field list is rebuilt every time rather than cached.
        return new KiDialog(
            "ZonenInspektor",
            KiDialogTexte.MaskeZonenInspektor,
            KiKonditionierungsfelder.ZonenDialogfelder().ToArray());
    }
}
