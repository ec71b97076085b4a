/*
 * Holds the captions, hints and message texts of the heat-pump configuration, each as a settable
 * string whose default is evaluated once, when the instance is constructed. Most defaults come
 * from the Resource class. A few are fixed German literals and do not follow the resource culture.
 * Some texts are format patterns whose placeholders the caller fills, and the coupling texts are a
 * nested object from KopplungTexte.FuerWaermepumpe. Of this object, WaermepumpeBivalenzText reads
 * only HerkunftVorgabe; its other lines and warnings come straight from the resources.
 */
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Die Beschriftungen der Konfiguration einer Wärmepumpe: Betriebszeiten, Vorlauf und
/// Kältemittel, Bivalenz und Übergabe, Energieträger, Kühlbetrieb und Kopplung. Alle Texte sind
/// Vorgabewerte und lassen sich überschreiben.
/// </summary>
public sealed class WaermepumpeKonfigurationTexte
{
    // Gruppen
    public string GruppeBetriebszeiten { get; set; } = Resource.WPA_GRP_BETRIEBSZEITEN;
    /// <summary>
    /// An override set here changes only this instance; a new instance starts again from the
    /// resource defaults.
    /// </summary>
    public string GruppeVorlaufKaeltemittel { get; set; } = Resource.WPA_GRP_VORLAUF_KAELTEMITTEL;
    public string GruppeBivalenzUebergabe { get; set; } = Resource.WPA_GRP_BIVALENZ_UEBERGABE;
    /// <summary>
    /// Fixed literal default, unlike its neighbours, so it stays German whatever culture the
    /// resources are read in.
    /// </summary>
    public string GruppeEnergietraeger { get; set; } = "Energieträger";
    public string GruppeKuehlbetrieb { get; set; } = Resource.WPK_GRP_KUEHLBETRIEB;

    // Betriebszeiten und Sperrzeiten
    public string ZeileBetriebszeitenWirkung { get; set; } = Resource.WPA_HRL_BETRIEBSZEITEN_WIRKUNG;
    public string LabelVon { get; set; } = Resource.WPA_LBL_VON;
    public string LabelBis { get; set; } = Resource.WPA_LBL_BIS;
    public string LabelSperrVon { get; set; } = Resource.WPA_LBL_SPERR_VON;
    public string LabelSperrDauer { get; set; } = Resource.WPA_LBL_SPERR_DAUER;

    // Vorlauf und Kältemittel
    public string LabelVorlaufMax { get; set; } = Resource.WPA_LBL_VORLAUF_MAX;
    public string LabelHoechstvorlaufLesen { get; set; } = Resource.WPA_LBL_HOECHSTVORLAUF_LESEN;
    public string LabelKaeltemittel { get; set; } = Resource.WPA_LBL_KAELTEMITTEL;
    public string KaeltemittelLeer { get; set; } = Resource.WPA_OPT_KAELTEMITTEL_LEER;
    public string LabelSchnellwahl { get; set; } = Resource.WPA_LBL_SCHNELLWAHL_KAELTEMITTEL;
    public string ZeileSchnellwahl { get; set; } = Resource.WPA_HRL_SCHNELLWAHL;

    /// <summary>Zeile zu einem vom Katalog abweichenden Vorlauf; {0} der Vorlauf [°C].</summary>
    public string ZeileSchnellwahlGefuellt { get; set; } = Resource.WPA_HRL_SCHNELLWAHL_GEFUELLT;

    /// <summary>Knopftexte der Schnellwahl; {0} Höchstvorlauf, {1} Rücklaufgrenze, {2} Bezugsrücklauf.</summary>
    public string KnopfSchnellwahlR410a { get; set; } = Resource.WPA_BTN_SCHNELLWAHL_R410A_R32;
    public string KnopfSchnellwahlR290 { get; set; } = Resource.WPA_BTN_SCHNELLWAHL_R290;
    public string KnopfSchnellwahlR744 { get; set; } = Resource.WPA_BTN_SCHNELLWAHL_R744;
    public string KnopfSchnellwahlR1234ze { get; set; } = Resource.WPA_BTN_SCHNELLWAHL_R1234ZE;
    public string TitelSchnellwahlR744 { get; set; } = Resource.WPA_TIP_SCHNELLWAHL_R744;

    // Bivalenz und Übergabe
    public string LabelHeizstab { get; set; } = Resource.WPA_CHK_HEIZSTAB;
    public string HinweisHeizstab { get; set; } = Resource.WPA_HRL_HEIZSTAB;
    public string HinweisOhneHeizstableistung { get; set; } = Resource.WPA_HINWEIS_HEIZSTAB_LEER;
    /// <summary>
    /// When bivalent operation is on, WaermepumpeBivalenzText.Zeile returns its fixed hint about
    /// the characteristic map; when it is off, that line is null and nothing is shown.
    /// </summary>
    public string LabelBivalent { get; set; } = Resource.WPA_LBL_BIVALENT;
    public string LabelBetriebsart { get; set; } = Resource.WPA_LBL_BETRIEBSART;
    /// <summary>
    /// The shut-off point is kept in WaermepumpeBivalenzWerte only while bivalent operation is set.
    /// Otherwise AbschaltpunktC is null, and AbschaltpunktZeile returns null even if a temperature
    /// was entered.
    /// </summary>
    public string LabelAbschalttemp { get; set; } = Resource.WPA_LBL_ABSCHALTTEMP;
    /// <summary>
    /// Fixed literal default, not taken from the resources.
    /// </summary>
    public string LabelAbschalttempKurz { get; set; } = "Abschalttemperatur";
    /// <summary>
    /// Fixed unit literal; WaermepumpeStammFelderTexte has its own separate EinheitGrad, so
    /// overriding one leaves the other unchanged.
    /// </summary>
    public string EinheitGrad { get; set; } = "°C";
    public string LabelEinbindung { get; set; } = Resource.WPA_LBL_EINBINDUNG;
    public string EinbindungDirekt { get; set; } = Resource.WPA_OPT_EINBINDUNG_DIREKT;
    public string EinbindungPuffer { get; set; } = Resource.WPA_OPT_EINBINDUNG_PUFFER;
    public string EinbindungWeiche { get; set; } = Resource.WPA_OPT_EINBINDUNG_WEICHE;
    public string EinbindungLeer { get; set; } = Resource.WPA_OPT_EINBINDUNG_LEER;
    public string HinweisEinbindungPuffer { get; set; } = Resource.WPA_HINWEIS_EINBINDUNG_PUFFER;
    /// <summary>
    /// Ticking preheat mode while bivalent operation is off makes WaermepumpeBivalenzText.Werte add
    /// the VorwaermOhneKessel finding. That finding carries NaN values, and its warning text comes
    /// from the resources, not from this class.
    /// </summary>
    public string LabelVorwaermbetrieb { get; set; } = Resource.WPA_CHK_VORWAERMBETRIEB;
    public string HinweisVorwaermbetrieb { get; set; } = Resource.WPA_HINWEIS_VORWAERMBETRIEB;
    public string HinweisVorwaermbetriebAlternativ { get; set; } = Resource.WPA_HINWEIS_VORWAERMBETRIEB_ALTERNATIV;
    public string ErlaeuterungAlternativ { get; set; } = Resource.WPA_ERL_ALTERNATIV;
    public string ErlaeuterungParallel { get; set; } = Resource.WPA_ERL_PARALLEL;
    public string ErlaeuterungTeilparallel { get; set; } = Resource.WPA_ERL_TEILPARALLEL;
    public string KurzErlaeuterungKopf { get; set; } = Resource.WPA_ERL_KURZ_KOPF;
    public string KurzErlaeuterungAlternativ { get; set; } = Resource.WPA_ERL_KURZ_ALTERNATIV;
    public string KurzErlaeuterungParallel { get; set; } = Resource.WPA_ERL_KURZ_PARALLEL;
    public string KurzErlaeuterungTeilparallel { get; set; } = Resource.WPA_ERL_KURZ_TEILPARALLEL;

    // Gerätegrenzen (Lesewerte)
    public string LabelSpreizungAuslegung { get; set; } = Resource.WPA_LBL_SPREIZUNG_AUSLEGUNG;
    /// <summary>
    /// WaermepumpeBivalenzText.Spreizungen shows the three spreads as design / largest / smallest,
    /// each with at most one decimal in the current culture and a dash when missing. For example,
    /// 5, 10 and 3.46 K give "5 / 10 / 3,5" under a German culture.
    /// </summary>
    public string LabelSpreizungMax { get; set; } = Resource.WPA_LBL_SPREIZUNG_MAX;
    public string LabelSpreizungMin { get; set; } = Resource.WPA_LBL_SPREIZUNG_MIN;
    /// <summary>
    /// The minimum flow is held in Grenzwerte as a fraction, not a percentage: a refrigerant entry
    /// with 30 % is stored as 0.3, and a missing entry becomes NaN.
    /// </summary>
    public string LabelMindestvolumenstrom { get; set; } = Resource.WPA_LBL_MINDESTVOLUMENSTROM;
    /// <summary>
    /// Without its own return limit the value is derived and marked Abgeleitet, for example 55 °C
    /// maximum flow minus a 7 K smallest spread gives 48 °C. It is NaN if either input is missing,
    /// and then RuecklaufZeile returns null.
    /// </summary>
    public string LabelRuecklaufMax { get; set; } = Resource.WPA_LBL_RUECKLAUF_MAX;
    /// <summary>
    /// The R744 limit in Grenzwerte is non-null only when the chosen entry's trimmed code equals
    /// R744, ignoring case, and the entry has its own return limit.
    /// </summary>
    public string LabelRuecklaufR744 { get; set; } = Resource.WPA_LBL_RUECKLAUF_R744;
    public string HinweisGeraetegrenzen { get; set; } = Resource.WPA_HINWEIS_GERAETEGRENZEN;
    /// <summary>
    /// WaermepumpeBivalenzText.Herkunft returns this text for every origin except Abgeleitet. That
    /// includes the spreads and the minimum flow, which Grenzen always marks as Vorgabe.
    /// </summary>
    public string HerkunftVorgabe { get; set; } = Resource.WPA_HERKUNFT_VORGABE;
    /// <summary>
    /// WaermepumpeBivalenzText.Herkunft never returns this text; it maps Abgeleitet to its own
    /// resource and everything else to HerkunftVorgabe.
    /// </summary>
    public string HerkunftNurR744 { get; set; } = Resource.WPA_HERKUNFT_NUR_R744;

    // Energieträger
    public string LabelTraegerGruppe { get; set; } = "Gruppe";
    /// <summary>
    /// Fixed literal default, like LabelTraegerGruppe, so neither follows the resource culture.
    /// </summary>
    public string LabelTraegerArt { get; set; } = "Art";

    // Kühlbetrieb
    public string LabelKuehlbetrieb { get; set; } = Resource.WPK_CHK_KUEHLBETRIEB;
    public string LabelKuehlVorlauf { get; set; } = Resource.WPK_LBL_KUEHL_VORLAUF;

    /// <summary>Platzhalter des Kühlvorlaufs; {0} der niedrigste Kühlvorlauf.</summary>
    public string PlatzhalterKuehlVorlauf { get; set; } = Resource.WPK_PH_KUEHL_VORLAUF;

    public string LabelHilfsstrom { get; set; } = Resource.WPK_LBL_HILFSSTROM;
    public string PlatzhalterHilfsstrom { get; set; } = Resource.WPK_PH_HILFSSTROM;
    public string HinweisHilfsstrom { get; set; } = Resource.WPK_HRL_HILFSSTROM;
    public string HinweisUmschaltung { get; set; } = Resource.WPK_HRL_UMSCHALTUNG;
    public string WarnungNennkuehlleistungOhneKennlinie { get; set; } = Resource.WPK_HRL_NENNKUEHL_OHNE_KENNLINIE;
    public string LabelKuehlFrei { get; set; } = Resource.WPK_CHK_KUEHL_FREI;
    public string HinweisKuehlFrei { get; set; } = Resource.WPK_HRL_KUEHL_FREI;
    public string LabelKuehlFreiGraedigkeit { get; set; } = Resource.WPK_LBL_KUEHL_FREI_GRAEDIGKEIT;
    public string PlatzhalterKuehlFreiGraedigkeit { get; set; } = Resource.WPK_PH_KUEHL_FREI_GRAEDIGKEIT;
    public string HinweisKuehlFreiGraedigkeit { get; set; } = Resource.WPK_HRL_KUEHL_FREI_GRAEDIGKEIT;
    public string LabelKuehlFreiLeistung { get; set; } = Resource.WPK_LBL_KUEHL_FREI_LEISTUNG;
    public string PlatzhalterKuehlFreiLeistung { get; set; } = Resource.WPK_PH_KUEHL_FREI_LEISTUNG;
    /// <summary>
    /// The selectable carriers come from WaermepumpeKuehlGaben.Stromtraeger as (Id, text) pairs,
    /// which default to an empty list when not supplied.
    /// </summary>
    public string LabelKuehltraeger { get; set; } = Resource.WPK_LBL_KUEHLTRAEGER;
    public string PlatzhalterKuehltraeger { get; set; } = Resource.WPK_PH_KUEHLTRAEGER;
    public string HinweisKuehltraegerWeitere { get; set; } = Resource.WPK_HRL_KUEHLTRAEGER_WEITERE;
    public string HinweisWieProjekt { get; set; } = Resource.WPK_HRL_WIE_PROJEKT;
    public string LabelAbrechnung { get; set; } = Resource.WPK_LBL_ABRECHNUNG;
    public string OptionAnteilig { get; set; } = Resource.WPK_OPT_ANTEILIG;
    public string OptionZaehler { get; set; } = Resource.WPK_OPT_ZAEHLER;
    public string HinweisAnteilig { get; set; } = Resource.WPK_HRL_ANTEILIG;
    public string HinweisZaehler { get; set; } = Resource.WPK_HRL_ZAEHLER;
    public string SperrgrundFreiBauart { get; set; } = Resource.WPK_FREI_SPERR_BAUART;
    public string SperrgrundFreiQuelle { get; set; } = Resource.WPK_FREI_SPERR_QUELLE;
    public string MeldungHilfsstromBereich { get; set; } = Resource.WPK_MSG_HILFSSTROM_BEREICH;
    public string MeldungKuehlFreiGraedigkeit { get; set; } = Resource.WPK_MSG_KUEHL_FREI_GRAEDIGKEIT;
    public string MeldungKuehlFreiLeistung { get; set; } = Resource.WPK_MSG_KUEHL_FREI_LEISTUNG;

    // Kopplung
    public KopplungTexte Kopplung { get; set; } = KopplungTexte.FuerWaermepumpe();
    public string HinweisKwnLuft { get; set; } = Resource.WPK_KWN_HINWEIS_LUFT;
    public string HinweisKwnKuehlvorlauf { get; set; } = Resource.WPK_KWN_HINWEIS_KUEHLVORLAUF;
    /// <summary>
    /// Fixed German literal default, so unlike the neighbouring Kwn hints it is not read from the
    /// resources.
    /// </summary>
    public string MeldungKwnZiele { get; set; } = "Wärme- und Kälteziel der Kopplung sind nur gemeinsam wählbar.";

    /// <summary>Anzeigetext eines Kältemittelcodes.</summary>
    public string KaeltemittelText(string? code) => WaermepumpeKaeltemitteltext.Text(code);
}
