using KiKern;

namespace WindowsFormsApplication1;

/// <summary>
/// Dialogbeschreibungen: BHKW-Wirtschaftlichkeit, Tarifstruktur,
/// Photovoltaik-Vergütung, Gesetzeskatalog (+ Zeile).
/// </summary>
public static partial class KiDialoge
{
    // --- BHKW-Wirtschaftlichkeit ---
    private static KiDialog BhkwWirtschaftlichkeit() => new(
        "Form_BhkwWirtschaftlichkeit", KiDialogTexte.MaskeBhkwWirtschaft,
        feldreihe: new[]
        {
            new KiDialogFeld("modul", "BhkwWirtschaftlichkeitKiSicht.Modul", KiDialogTexte.BhwModulName, KiParameterTyp.Auswahlliste, KiDialogTexte.BhwModulErl),
            new KiDialogFeld("anlage_stichtag", "BhkwWirtschaftlichkeitKiSicht.AnlageStichtag", KiDialogTexte.BhwStichtagAName, KiParameterTyp.Text, KiDialogTexte.BhwStichtagAErl),
            new KiDialogFeld("anlage_inbetriebnahme", "BhkwWirtschaftlichkeitKiSicht.AnlageInbetriebnahme", KiDialogTexte.BhwIbnAName, KiParameterTyp.Text, KiDialogTexte.BhwIbnAErl),
            new KiDialogFeld("anlage_anlagenart", "BhkwWirtschaftlichkeitKiSicht.AnlageAnlagenart", KiDialogTexte.BhwArtName, KiParameterTyp.Auswahlliste, KiDialogTexte.BhwArtErl),
            new KiDialogFeld("anlage_eigenfall", "BhkwWirtschaftlichkeitKiSicht.AnlageEigenfall", KiDialogTexte.BhwFallName, KiParameterTyp.Auswahlliste, KiDialogTexte.BhwFallErl),
            new KiDialogFeld("anlage_satz_einspeisung", "BhkwWirtschaftlichkeitKiSicht.AnlageSatzEinspeisung", KiDialogTexte.BhwSatzEinspName, KiParameterTyp.Dezimal, KiDialogTexte.BhwSatzEinspErl, einheit: "ct/kWh"),
            new KiDialogFeld("anlage_satz_eigen", "BhkwWirtschaftlichkeitKiSicht.AnlageSatzEigen", KiDialogTexte.BhwSatzEigenName, KiParameterTyp.Dezimal, KiDialogTexte.BhwSatzEigenErl, einheit: "ct/kWh"),
            new KiDialogFeld("anlage_kontingent", "BhkwWirtschaftlichkeitKiSicht.AnlageKontingent", KiDialogTexte.BhwKontingentName, KiParameterTyp.Dezimal, KiDialogTexte.BhwKontingentErl, einheit: "h"),
            new KiDialogFeld("anlage_deckel", "BhkwWirtschaftlichkeitKiSicht.AnlageDeckel", KiDialogTexte.BhwDeckelName, KiParameterTyp.Dezimal, KiDialogTexte.BhwDeckelErl, einheit: "h/a"),
            new KiDialogFeld("anlage_kostenanteil", "BhkwWirtschaftlichkeitKiSicht.AnlageKostenanteil", KiDialogTexte.BhwKostenanteilName, KiParameterTyp.Dezimal, KiDialogTexte.BhwKostenanteilErl, einheit: "%"),
            new KiDialogFeld("anlage_energiesteuer", "BhkwWirtschaftlichkeitKiSicht.AnlageEnergiesteuer", KiDialogTexte.BhwEsAName, KiParameterTyp.Auswahlliste, KiDialogTexte.BhwEsAErl),
            new KiDialogFeld("anlage_aufteilung", "BhkwWirtschaftlichkeitKiSicht.AnlageAufteilung", KiDialogTexte.BhwAufAName, KiParameterTyp.Auswahlliste, KiDialogTexte.BhwAufAErl),
            new KiDialogFeld("anlage_hilfsenergie", "BhkwWirtschaftlichkeitKiSicht.AnlageHilfsenergie", KiDialogTexte.BhwHilfsName, KiParameterTyp.Dezimal, KiDialogTexte.BhwHilfsErl, einheit: "%"),
            new KiDialogFeld("anlage_abwaermeabfuhr", "BhkwWirtschaftlichkeitKiSicht.AnlageAbwaermeabfuhr", KiDialogTexte.BhwAbwaermeName, KiParameterTyp.Ja_nein, KiDialogTexte.BhwAbwaermeErl, standardleer: false),
            new KiDialogFeld("anlage_stromkennzahl", "BhkwWirtschaftlichkeitKiSicht.AnlageStromkennzahl", KiDialogTexte.BhwSigmaName, KiParameterTyp.Dezimal, KiDialogTexte.BhwSigmaErl),
            new KiDialogFeld("projekt_einspeisung_kwk", "BhkwWirtschaftlichkeitKiSicht.ProjektEinspeisungKwk", KiDialogTexte.BhwEinspKwkName, KiParameterTyp.Dezimal, KiDialogTexte.BhwEinspKwkErl, einheit: "€/kWh"),
            new KiDialogFeld("projekt_abschlag", "BhkwWirtschaftlichkeitKiSicht.ProjektAbschlag", KiDialogTexte.BhwAbschlagName, KiParameterTyp.Dezimal, KiDialogTexte.BhwAbschlagErl, einheit: "%", standardleer: false),
            new KiDialogFeld("projekt_pauschalmodus", "BhkwWirtschaftlichkeitKiSicht.ProjektPauschalmodus", KiDialogTexte.BhwPauschalName, KiParameterTyp.Ja_nein, KiDialogTexte.BhwPauschalErl, standardleer: false),
            new KiDialogFeld("projekt_stichtag", "BhkwWirtschaftlichkeitKiSicht.ProjektStichtag", KiDialogTexte.BhwStichtagPName, KiParameterTyp.Text, KiDialogTexte.BhwStichtagPErl),
            new KiDialogFeld("projekt_inbetriebnahme", "BhkwWirtschaftlichkeitKiSicht.ProjektInbetriebnahme", KiDialogTexte.BhwIbnPName, KiParameterTyp.Text, KiDialogTexte.BhwIbnPErl),
            new KiDialogFeld("projekt_energiesteuer", "BhkwWirtschaftlichkeitKiSicht.ProjektEnergiesteuer", KiDialogTexte.BhwEsPName, KiParameterTyp.Auswahlliste, KiDialogTexte.BhwEsPErl),
            new KiDialogFeld("projekt_aufteilung", "BhkwWirtschaftlichkeitKiSicht.ProjektAufteilung", KiDialogTexte.BhwAufPName, KiParameterTyp.Auswahlliste, KiDialogTexte.BhwAufPErl),
            new KiDialogFeld("projekt_jahresnutzungsgrad", "BhkwWirtschaftlichkeitKiSicht.ProjektJahresnutzungsgrad", KiDialogTexte.BhwNutzungsgradName, KiParameterTyp.Dezimal, KiDialogTexte.BhwNutzungsgradErl, einheit: "%"),
            new KiDialogFeld("projekt_unternehmensart", "BhkwWirtschaftlichkeitKiSicht.ProjektUnternehmensart", KiDialogTexte.BhwUaName, KiParameterTyp.Auswahlliste, KiDialogTexte.BhwUaErl),
            new KiDialogFeld("projekt_raeumlich", "BhkwWirtschaftlichkeitKiSicht.ProjektRaeumlich", KiDialogTexte.BhwRaeumlichName, KiParameterTyp.Ja_nein, KiDialogTexte.BhwRaeumlichErl, standardleer: false),
            new KiDialogFeld("projekt_hocheffizienz", "BhkwWirtschaftlichkeitKiSicht.ProjektHocheffizienz", KiDialogTexte.BhwHocheffizienzName, KiParameterTyp.Ja_nein, KiDialogTexte.BhwHocheffizienzErl, standardleer: false),
            new KiDialogFeld("projekt_befreiungsmodus", "BhkwWirtschaftlichkeitKiSicht.ProjektBefreiungsmodus", KiDialogTexte.BhwModusName, KiParameterTyp.Auswahlliste, KiDialogTexte.BhwModusErl),
        },
        knopfreihe: new[]
        {
            new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });

    // --- Tarifstruktur ---
    private static KiDialog Tarifstruktur() => new(
        "Form_Tarifstruktur", KiDialogTexte.MaskeTarifstruktur,
        feldreihe: new[]
        {
            new KiDialogFeld("aktiv", "TarifstrukturKiSicht.Aktiv", KiDialogTexte.TarAktivName, KiParameterTyp.Ja_nein, KiDialogTexte.TarAktivErl, standardleer: false),
            new KiDialogFeld("gueltig_ab", "TarifstrukturKiSicht.GueltigAb", KiDialogTexte.TarGueltigAbName, KiParameterTyp.Text, KiDialogTexte.TarGueltigAbErl),
            new KiDialogFeld("winter_von", "TarifstrukturKiSicht.WinterVon", KiDialogTexte.TarWinterVonName, KiParameterTyp.Ganzzahl, KiDialogTexte.TarWinterVonErl),
            new KiDialogFeld("winter_bis", "TarifstrukturKiSicht.WinterBis", KiDialogTexte.TarWinterBisName, KiParameterTyp.Ganzzahl, KiDialogTexte.TarWinterBisErl),
            new KiDialogFeld("bezug_arbeitspreis", "TarifstrukturKiSicht.BezugArbeitspreis", KiDialogTexte.TarBezugArbeitName, KiParameterTyp.Dezimal, KiDialogTexte.TarBezugArbeitErl, einheit: "€/kWh"),
            new KiDialogFeld("bezug_grundpreis", "TarifstrukturKiSicht.BezugGrundpreis", KiDialogTexte.TarBezugGrundName, KiParameterTyp.Dezimal, KiDialogTexte.TarBezugGrundErl, einheit: "€/a"),
            new KiDialogFeld("bezug_leistungsmodell", "TarifstrukturKiSicht.BezugLeistungsmodell", KiDialogTexte.TarBezugModellName, KiParameterTyp.Auswahlliste, KiDialogTexte.TarLeistungsmodellErl),
            new KiDialogFeld("bezug_monatspreis", "TarifstrukturKiSicht.BezugMonatspreis", KiDialogTexte.TarBezugMonatName, KiParameterTyp.Dezimal, KiDialogTexte.TarMonatspreisErl),
            new KiDialogFeld("rest_arbeitspreis", "TarifstrukturKiSicht.RestArbeitspreis", KiDialogTexte.TarRestArbeitName, KiParameterTyp.Dezimal, KiDialogTexte.TarRestArbeitErl, einheit: "€/kWh"),
            new KiDialogFeld("rest_grundpreis", "TarifstrukturKiSicht.RestGrundpreis", KiDialogTexte.TarRestGrundName, KiParameterTyp.Dezimal, KiDialogTexte.TarRestGrundErl, einheit: "€/a"),
            new KiDialogFeld("rest_leistungsmodell", "TarifstrukturKiSicht.RestLeistungsmodell", KiDialogTexte.TarRestModellName, KiParameterTyp.Auswahlliste, KiDialogTexte.TarLeistungsmodellErl),
            new KiDialogFeld("rest_monatspreis", "TarifstrukturKiSicht.RestMonatspreis", KiDialogTexte.TarRestMonatName, KiParameterTyp.Dezimal, KiDialogTexte.TarMonatspreisErl),
            new KiDialogFeld("einspeisung_arbeitspreis", "TarifstrukturKiSicht.EinspeisungArbeitspreis", KiDialogTexte.TarEinspArbeitName, KiParameterTyp.Dezimal, KiDialogTexte.TarEinspArbeitErl, einheit: "€/kWh"),
            new KiDialogFeld("einspeisung_grundpreis", "TarifstrukturKiSicht.EinspeisungGrundpreis", KiDialogTexte.TarEinspGrundName, KiParameterTyp.Dezimal, KiDialogTexte.TarEinspGrundErl, einheit: "€/a"),
        },
        knopfreihe: new[]
        {
            new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });

    // --- Photovoltaik-Verguetung ---
    private static KiDialog PhotovoltaikVerguetung() => new(
        "Form_PhotovoltaikVerguetung", KiDialogTexte.MaskePvVerguetung,
        feldreihe: new[]
        {
            new KiDialogFeld("aktiv", "PhotovoltaikVerguetungKiSicht.Aktiv", KiDialogTexte.PvvAktivName, KiParameterTyp.Ja_nein, KiDialogTexte.PvvAktivErl, standardleer: false),
            new KiDialogFeld("leistung", "PhotovoltaikVerguetungKiSicht.Leistung", KiDialogTexte.PvvLeistungName, KiParameterTyp.Dezimal, KiDialogTexte.PvvLeistungErl, einheit: "kWp"),
            new KiDialogFeld("inbetriebnahme", "PhotovoltaikVerguetungKiSicht.Inbetriebnahme", KiDialogTexte.PvvIbnName, KiParameterTyp.Text, KiDialogTexte.PvvIbnErl),
            new KiDialogFeld("degradation", "PhotovoltaikVerguetungKiSicht.Degradation", KiDialogTexte.PvvDegradationName, KiParameterTyp.Dezimal, KiDialogTexte.PvvDegradationErl, einheit: "%/a"),
            new KiDialogFeld("einspeiseart", "PhotovoltaikVerguetungKiSicht.Einspeiseart", KiDialogTexte.PvvEinspeiseartName, KiParameterTyp.Auswahlliste, KiDialogTexte.PvvEinspeiseartErl),
            new KiDialogFeld("anzulegender_wert", "PhotovoltaikVerguetungKiSicht.AnzulegenderWert", KiDialogTexte.PvvAwName, KiParameterTyp.Dezimal, KiDialogTexte.PvvAwErl, einheit: "ct/kWh"),
            new KiDialogFeld("vermarktungsform", "PhotovoltaikVerguetungKiSicht.Vermarktungsform", KiDialogTexte.PvvVermarktungName, KiParameterTyp.Auswahlliste, KiDialogTexte.PvvVermarktungErl),
            new KiDialogFeld("direktvermarktungsentgelt", "PhotovoltaikVerguetungKiSicht.Direktvermarktungsentgelt", KiDialogTexte.PvvDvName, KiParameterTyp.Dezimal, KiDialogTexte.PvvDvErl, einheit: "ct/kWh"),
            new KiDialogFeld("ppa_preis", "PhotovoltaikVerguetungKiSicht.PpaPreis", KiDialogTexte.PvvPpaName, KiParameterTyp.Dezimal, KiDialogTexte.PvvPpaErl, einheit: "ct/kWh"),
            new KiDialogFeld("ppa_spotaufschlag", "PhotovoltaikVerguetungKiSicht.PpaSpotaufschlag", KiDialogTexte.PvvPpaAufschlagName, KiParameterTyp.Dezimal, KiDialogTexte.PvvPpaAufschlagErl, einheit: "ct/kWh"),
            new KiDialogFeld("paragraf_51", "PhotovoltaikVerguetungKiSicht.Paragraf51", KiDialogTexte.PvvPar51Name, KiParameterTyp.Auswahlliste, KiDialogTexte.PvvPar51Erl),
            new KiDialogFeld("messsystemjahr", "PhotovoltaikVerguetungKiSicht.Messsystemjahr", KiDialogTexte.PvvImsysName, KiParameterTyp.Ganzzahl, KiDialogTexte.PvvImsysErl),
            new KiDialogFeld("ausfallanteil", "PhotovoltaikVerguetungKiSicht.Ausfallanteil", KiDialogTexte.PvvAusfallName, KiParameterTyp.Dezimal, KiDialogTexte.PvvAusfallErl, einheit: "%"),
            new KiDialogFeld("paragraf_51a_kompensation", "PhotovoltaikVerguetungKiSicht.Paragraf51aKompensation", KiDialogTexte.PvvPar51aName, KiParameterTyp.Ja_nein, KiDialogTexte.PvvPar51aErl, standardleer: false),
            new KiDialogFeld("bezug_aus_preisreihe", "PhotovoltaikVerguetungKiSicht.BezugAusPreisreihe", KiDialogTexte.PvvBezugName, KiParameterTyp.Ja_nein, KiDialogTexte.PvvBezugErl, standardleer: false),
            new KiDialogFeld("kappung", "PhotovoltaikVerguetungKiSicht.Kappung", KiDialogTexte.PvvKappungName, KiParameterTyp.Auswahlliste, KiDialogTexte.PvvKappungErl),
        },
        knopfreihe: new[]
        {
            new KiDialogKnopf("uebernehmen", "btn_Uebernehmen", KiDialogTexte.KnopfUebernehmen),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });

    // --- Gesetzeskatalog: Klasse/Zeile waehlen ---
    private static KiDialog Gesetzeskatalog() => new(
        "Form_Gesetzesparameter", KiDialogTexte.MaskeGesetzeskatalog,
        feldreihe: new[]
        {
            new KiDialogFeld("klasse", "GesetzeskatalogKiSicht.Klasse", KiDialogTexte.GskKlasseName, KiParameterTyp.Auswahlliste, KiDialogTexte.GskKlasseErl),
            new KiDialogFeld("zeile", "GesetzeskatalogKiSicht.Zeile", KiDialogTexte.GskZeileName, KiParameterTyp.Auswahlliste, KiDialogTexte.GskZeileErl),
        },
        knopfreihe: new[]
        {
            new KiDialogKnopf("schliessen", "btn_Schliessen", KiDialogTexte.KnopfBeenden),
        });

    // --- Gesetzesparameter-Zeile ---
    private static KiDialog GesetzeskatalogZeile() => new(
        "Form_GesetzparameterZeile", KiDialogTexte.MaskeGesetzeszeile,
        feldreihe: new[]
        {
            new KiDialogFeld("schluessel", "GesetzeskatalogZeileKiSicht.Schluessel", KiDialogTexte.GszSchluesselName, KiParameterTyp.Text, KiDialogTexte.GszSchluesselErl),
            new KiDialogFeld("klasse", "GesetzeskatalogZeileKiSicht.Klasse", KiDialogTexte.GskKlasseName, KiParameterTyp.Auswahlliste, KiDialogTexte.GszKlasseErl),
            new KiDialogFeld("jahr", "GesetzeskatalogZeileKiSicht.Jahr", KiDialogTexte.GszJahrName, KiParameterTyp.Ganzzahl, KiDialogTexte.GszJahrErl),
            new KiDialogFeld("wert", "GesetzeskatalogZeileKiSicht.Wert", KiDialogTexte.GszWertName, KiParameterTyp.Dezimal, KiDialogTexte.GszWertErl),
            new KiDialogFeld("einheit", "GesetzeskatalogZeileKiSicht.Einheit", KiDialogTexte.LprEinheitName, KiParameterTyp.Auswahlliste, KiDialogTexte.GszEinheitErl),
            new KiDialogFeld("status", "GesetzeskatalogZeileKiSicht.Status", KiDialogTexte.GszStatusName, KiParameterTyp.Auswahlliste, KiDialogTexte.GszStatusErl),
            new KiDialogFeld("quelle", "GesetzeskatalogZeileKiSicht.Quelle", KiDialogTexte.NudQuelleName, KiParameterTyp.Text, KiDialogTexte.GszQuelleErl),
        },
        knopfreihe: new[]
        {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });
}
