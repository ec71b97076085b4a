/*
 * Defines three dialog descriptions: photovoltaic plant input, inverter plant values and buffer
 * storage catalog editing. Each method builds a new KiDialog from a form identifier, a mask
 * caption, an ordered field list and a button list. Each field pairs a short key with a dotted
 * path into a view or catalog data object, a display name, a parameter type, an explanation text
 * and sometimes a unit. Every call creates new dialog, field and button objects, so callers can't
 * see each other's changes through them.
 */
using KiKern;

namespace WindowsFormsApplication1;

public static partial class KiDialoge
{
    /// <summary>
    /// Builds the photovoltaic dialog. Plant-level fields come first, then the per-string fields,
    /// whose paths contain "Straenge[]" and which all carry the STRANGKENNZEICHEN merker. Tilt and
    /// azimuth appear at both levels under separate keys ("neigung" vs. "strang_neigung", "azimut"
    /// vs. "strang_azimut"), so those keys stay distinct. Units are degrees for angles, percent for
    /// system losses and °C for the two design temperatures. The field list is not passed to the
    /// constructor as is: it goes to MitAlleDaten together with the result of AlleDaten, built from
    /// the photovoltaic catalog kind, PvModulkatalog() and the "PhotovoltaikKiSicht" prefix. The
    /// dialog offers only the ok and abbrechen buttons.
    /// </summary>
    private static KiDialog Photovoltaik() => new(
        "Form_PV", KiDialogTexte.MaskePv,
        MitAlleDaten(
        [
            new KiDialogFeld("neigung", "PhotovoltaikKiSicht.Neigung", KiDialogTexte.PvNeigungName, KiParameterTyp.Ganzzahl, KiDialogTexte.PvNeigungErl, "°"),
            new KiDialogFeld("azimut", "PhotovoltaikKiSicht.Azimut", KiDialogTexte.PvAzimutName, KiParameterTyp.Ganzzahl, KiDialogTexte.PvAzimutErl, "°"),
            new KiDialogFeld("energietraeger", "PhotovoltaikKiSicht.CarrierId", KiDialogTexte.PvTraegerName, KiParameterTyp.Katalog, KiDialogTexte.PvTraegerErl, null, false),
            new KiDialogFeld("anzahl_module", "PhotovoltaikKiSicht.AnzahlModule", KiDialogTexte.PvAnzahlName, KiParameterTyp.Dezimalzahl, KiDialogTexte.PvAnzahlErl),
            new KiDialogFeld("modell_erweitert", "PhotovoltaikKiSicht.ModellErweitert", KiDialogTexte.PvModellName, KiParameterTyp.Katalog, KiDialogTexte.PvModellErl, null, false),
            new KiDialogFeld("wr_wirkungsgrad", "PhotovoltaikKiSicht.WrWirkungsgrad", KiDialogTexte.PvWrWirkungsgradName, KiParameterTyp.Dezimalzahl, KiDialogTexte.PvWrWirkungsgradErl),
            new KiDialogFeld("systemverluste", "PhotovoltaikKiSicht.Systemverluste", KiDialogTexte.PvSystemverlusteName, KiParameterTyp.Dezimalzahl, KiDialogTexte.PvSystemverlusteErl, "%"),
            new KiDialogFeld("albedo", "PhotovoltaikKiSicht.Albedo", KiDialogTexte.AlbedoName, KiParameterTyp.Dezimalzahl, KiDialogTexte.AlbedoErl),
            new KiDialogFeld("mit_wechselrichter", "PhotovoltaikKiSicht.MitWechselrichter", KiDialogTexte.PvMitWrName, KiParameterTyp.Auswahl, KiDialogTexte.PvMitWrErl, null, false),
            new KiDialogFeld("auslegung_kalt", "PhotovoltaikKiSicht.AuslegungKalt", KiDialogTexte.PvAuslegKaltName, KiParameterTyp.Dezimalzahl, KiDialogTexte.PvAuslegKaltErl, "°C"),
            new KiDialogFeld("auslegung_heiss", "PhotovoltaikKiSicht.AuslegungHeiss", KiDialogTexte.PvAuslegHeissName, KiParameterTyp.Dezimalzahl, KiDialogTexte.PvAuslegHeissErl, "°C"),
            new KiDialogFeld("strang", "PhotovoltaikKiSicht.Straenge[].Bezeichner", KiDialogTexte.PvStrangName, KiParameterTyp.Text, KiDialogTexte.PvStrangErl, merker: STRANGKENNZEICHEN),
            new KiDialogFeld("strang_wechselrichter", "PhotovoltaikKiSicht.Straenge[].Wechselrichter", KiDialogTexte.PvStrangWrName, KiParameterTyp.Katalog, KiDialogTexte.PvStrangWrErl, null, false, merker: STRANGKENNZEICHEN),
            new KiDialogFeld("strang_modul", "PhotovoltaikKiSicht.Straenge[].Modul", KiDialogTexte.PvStrangModulName, KiParameterTyp.Katalog, KiDialogTexte.PvStrangModulErl, null, false, merker: STRANGKENNZEICHEN),
            new KiDialogFeld("strang_geraet", "PhotovoltaikKiSicht.Straenge[].Geraetenummer", KiDialogTexte.PvStrangGeraetName, KiParameterTyp.Ganzzahl, KiDialogTexte.PvStrangGeraetErl, merker: STRANGKENNZEICHEN),
            new KiDialogFeld("strang_mppt", "PhotovoltaikKiSicht.Straenge[].Mppt", KiDialogTexte.PvStrangMpptName, KiParameterTyp.Ganzzahl, KiDialogTexte.PvStrangMpptErl, merker: STRANGKENNZEICHEN),
            new KiDialogFeld("strang_module_reihe", "PhotovoltaikKiSicht.Straenge[].ModuleReihe", KiDialogTexte.PvStrangReiheName, KiParameterTyp.Ganzzahl, KiDialogTexte.PvStrangReiheErl, merker: STRANGKENNZEICHEN),
            new KiDialogFeld("strang_parallel", "PhotovoltaikKiSicht.Straenge[].StraengeParallel", KiDialogTexte.PvStrangParallelName, KiParameterTyp.Ganzzahl, KiDialogTexte.PvStrangParallelErl, merker: STRANGKENNZEICHEN),
            new KiDialogFeld("strang_neigung", "PhotovoltaikKiSicht.Straenge[].Neigung", KiDialogTexte.PvStrangNeigungName, KiParameterTyp.Ganzzahl, KiDialogTexte.PvStrangNeigungErl, "°", merker: STRANGKENNZEICHEN),
            new KiDialogFeld("strang_azimut", "PhotovoltaikKiSicht.Straenge[].Azimut", KiDialogTexte.PvStrangAzimutName, KiParameterTyp.Ganzzahl, KiDialogTexte.PvStrangAzimutErl, "°", merker: STRANGKENNZEICHEN),
        ],
        AlleDaten(ModulKatalogArt.Photovoltaik, PvModulkatalog(), "PhotovoltaikKiSicht")),
        [
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
        ]);

    /// <summary>
    /// Builds the inverter plant values dialog with four decimal fields on PvAnlagenwerteKiSicht.
    /// Only the nominal power has a unit (kW). The three efficiency fields Eta10, Eta50 and Eta100
    /// have their own display names but share one explanation text, PvaEtaErl. Unlike the
    /// photovoltaic dialog, this field list goes straight to the constructor without MitAlleDaten.
    /// It offers the same ok and abbrechen buttons.
    /// </summary>
    private static KiDialog PvAnlagenwerte() => new(
        "Form_PV_Anlagenwerte", KiDialogTexte.MaskePvAnlagenwerte,
        [
            new KiDialogFeld("wr_nennleistung", "PvAnlagenwerteKiSicht.Nennleistung", KiDialogTexte.PvaNennleistungName, KiParameterTyp.Dezimalzahl, KiDialogTexte.PvaNennleistungErl, "kW"),
            new KiDialogFeld("wr_eta10", "PvAnlagenwerteKiSicht.Eta10", KiDialogTexte.PvaEta10Name, KiParameterTyp.Dezimalzahl, KiDialogTexte.PvaEtaErl),
            new KiDialogFeld("wr_eta50", "PvAnlagenwerteKiSicht.Eta50", KiDialogTexte.PvaEta50Name, KiParameterTyp.Dezimalzahl, KiDialogTexte.PvaEtaErl),
            new KiDialogFeld("wr_eta100", "PvAnlagenwerteKiSicht.Eta100", KiDialogTexte.PvaEta100Name, KiParameterTyp.Dezimalzahl, KiDialogTexte.PvaEtaErl),
        ],
        [
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
        ]);

    /// <summary>
    /// Builds the buffer storage edit dialog. Its field paths point into PufferSpKatalogDaten
    /// rather than a KiSicht view. The "speichertyp" field is a catalog parameter bound to
    /// SpeichertypIndex, so the bound value is an index. Volume is a whole number in litres, and
    /// standby losses are decimal kWh per 24 hours. The "name" field passes no unit and the extra
    /// false argument, as the selection fields above do. Instead of ok it has three save buttons
    /// (speichern, speichern_unter, ueberschreiben) plus abbrechen.
    /// </summary>
    private static KiDialog Pufferspeicher() => new(
        "Form_PufferSp_Bearbeiten", KiDialogTexte.MaskePufferSp,
        [
            new KiDialogFeld("gesamtvolumen", "PufferSpKatalogDaten.Gesamtvolumen", KiDialogTexte.PspVolumenName, KiParameterTyp.Ganzzahl, KiDialogTexte.PspVolumenErl, "l"),
            new KiDialogFeld("name", "PufferSpKatalogDaten.Name", KiDialogTexte.PspNameName, KiParameterTyp.Text, KiDialogTexte.PspNameErl, null, false),
            new KiDialogFeld("hersteller", "PufferSpKatalogDaten.Firma", KiDialogTexte.PspFirmaName, KiParameterTyp.Text, KiDialogTexte.PspFirmaErl),
            new KiDialogFeld("speichertyp", "PufferSpKatalogDaten.SpeichertypIndex", KiDialogTexte.PspSpeichertypName, KiParameterTyp.Katalog, KiDialogTexte.PspSpeichertypErl),
            new KiDialogFeld("bereitschaftsverluste", "PufferSpKatalogDaten.Bereitschaftsverluste", KiDialogTexte.PspVerlusteName, KiParameterTyp.Dezimalzahl, KiDialogTexte.PspVerlusteErl, "kWh/24h"),
            new KiDialogFeld("beschreibung", "PufferSpKatalogDaten.Beschreibung", KiDialogTexte.PspBeschreibungName, KiParameterTyp.Text, KiDialogTexte.PspBeschreibungErl),
        ],
        [
            new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
            new KiDialogKnopf("speichern_unter", "btn_Speichern_Unter", KiDialogTexte.KnopfSpeichernUnter),
            new KiDialogKnopf("ueberschreiben", "btn_Ueberschreiben", KiDialogTexte.KnopfUeberschreiben),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
        ]);
}
