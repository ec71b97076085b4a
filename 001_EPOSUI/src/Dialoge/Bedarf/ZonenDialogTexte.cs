/*
 * Holds the captions, placeholders and messages of the zone dialog as settable string properties
 * whose initializers run once for each new instance. Most read a generated resource property
 * directly, and the rest go through Text, which looks a key up by name and returns the key itself
 * when no entry exists. UebergabeArtname turns a heat-transfer type key into its display name:
 * null, empty and "IDEAL" all give the ideal-transfer text, the three known keys give their
 * resource texts, and any other key is returned unchanged. The mapping compares exactly, so a
 * lowercase key such as "radiator" is shown as typed.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von ZonenDialog; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class ZonenDialogTexte
{
    /// <summary>
    /// Each instance gets its own copy of every initial text, so overwriting a property on one
    /// instance leaves other instances and the resources unchanged.
    /// </summary>
    public string MeldungUebergabeVorlauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_UEB_VORLAUF_RAUM;
    public string MeldungUebergabeRuecklauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_UEB_RUECKLAUF;
    public string MeldungUebergabeRaum { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_UEB_AUSSEN_RAUM;
    public string MeldungUebergabeBand { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_UEB_BEREICH;
    public string UebergabeLabelExponent { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_UEBERGABE_EXPONENT;
    public string UebergabeLabelVorlauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_AUSLEGUNG_VORLAUF;
    public string UebergabeLabelRuecklauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_AUSLEGUNG_RUECKLAUF;
    public string UebergabeLabelRaum { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_AUSLEGUNG_RAUM;
    public string UebergabeLabelNennleistung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_UEBERGABE_NENNLEISTUNG;
    public string UebergabeLabelBand { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_PROPORTIONALBAND;
    public string LabelHeizleistungMax { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HEIZLEISTUNG_MAX;
    public string KuehlLabelLeistungMax { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLLEISTUNG_MAX;
    public string KuehlLabelUebergabeExponent { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_UEBERGABE_EXPONENT;
    public string KuehlLabelUebergabeNennleistung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_UEBERGABE_NENNLEISTUNG;
    public string LabelMaxTemperatur { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_MAXTEMPERATUR;
    public string LabelWaermerueckgewinnung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_WAERMERUECKGEWINNUNG;
    public string LabelStrahlungsanteil { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HEIZUNG_STRAHLUNG;
    public string MeldungName { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_NAME_LEER;
    /// <summary>
    /// MeldungNutzflaechePflicht and MeldungNutzflaeche come from two different resource keys, so
    /// they can differ in wording and should not be swapped.
    /// </summary>
    public string MeldungNutzflaechePflicht { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_NUTZFLAECHE_PFLICHT;
    public string MeldungNutzflaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_NUTZFLAECHE;
    public string MeldungRaumhoehe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_RAUMHOEHE;
    /// <summary>
    /// This text and the others built with Text are looked up by key string at run time rather than
    /// through a generated property. A key missing from the resources therefore does not stop
    /// compilation; the dialog shows the key itself, such as ZONDLG_MSG_VOLUMEN.
    /// </summary>
    public string MeldungVolumen { get; set; } = Text("ZONDLG_MSG_VOLUMEN");
    public string MeldungVorheizzeit { get; set; } = Text("ZONDLG_MSG_VORHEIZZEIT");
    /// <summary>
    /// ZeileUnbeheizt and UebergabeZeileUnbeheizt read different keys, so the unheated row text of
    /// the zone list and that of the transfer choice can be changed separately.
    /// </summary>
    public string ZeileUnbeheizt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GBB_ANL_STATUS_UNBEHEIZT;
    public string LabelBezeichner { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_NAME;
    public string LabelNutzflaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_WOHNFLAECHE;
    public string LabelRaumhoehe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_RAUMHOEHE;
    public string LabelVolumen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GBB_GEO_LBL_VOLUMEN;
    public string LabelBeheizt { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZONDLG_LBL_BEHEIZT;
    public string LabelBewohner { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZONDLG_LBL_BEWOHNER;
    public string PlatzhalterWaermerueckgewinnung { get; set; } = Text("ZONDLG_PLATZHALTER_WAERMERUECKGEWINNUNG");
    public string LabelVorheizzeit { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZONDLG_LBL_VORHEIZZEIT;
    public string PlatzhalterVorheizzeit { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZONDLG_PLATZHALTER_VORHEIZZEIT;
    public string PlatzhalterNutzflaeche { get; set; } = Text("ZONDLG_PLATZHALTER_NUTZFLAECHE");
    /// <summary>
    /// Vorgabe and VorgabeAnteilig start with the same text because both read the same key. They
    /// are still separate properties, so setting one does not change the other.
    /// </summary>
    public string Vorgabe { get; set; } = Text("ZONDLG_VORGABE_ANTEILIG");
    public string VorgabeAnteilig { get; set; } = Text("ZONDLG_VORGABE_ANTEILIG");
    public string VorgabeAbgeleitet { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_VORGABE_HERGELEITET;
    public string UebergabeLabelArt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_UEBERGABE_ART;
    public string KuehlLabelAktiv { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLUNG_AKTIV;
    public string KuehlLabelUebergabeArt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_UEBERGABE_ART;
    public string UebergabePlatzhalterNennleistung { get; set; } = Text("ZONDLG_PLATZHALTER_UEBERGABE_NENNLEISTUNG");
    public string UebergabePlatzhalter { get; set; } = Text("ZONDLG_PLATZHALTER_UEBERGABE");
    public string VorgabeUnbegrenzt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_VORGABE_UNBEGRENZT;
    /// <summary>
    /// The heating and cooling "as building" entries use separate keys, one in the GBB group and
    /// one in the ZONDLG group, so each can be worded for its own list.
    /// </summary>
    public string UebergabeWieGebaeude { get; set; } = WindowsFormsApplication1.MyResource.Resource.GBB_ANL_WIE_GEBAEUDE;
    public string KuehlUebergabeWieGebaeude { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZONDLG_KUEHLUEBERGABE_WIE_GEBAEUDE;
    /// <summary>
    /// The three transfer rows for project off, heating circuit off and unheated mix both lookup
    /// styles; only the heating-circuit row uses a generated resource property.
    /// </summary>
    public string UebergabeZeileProjektAus { get; set; } = Text("ZONDLG_ZEILE_PROJEKT_AUS");
    public string UebergabeZeileHeizkreisAus { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_UEBERGABE_AUS;
    public string UebergabeZeileUnbeheizt { get; set; } = Text("ZONDLG_ZEILE_UEBERGABE_UNBEHEIZT");

    /// <summary>
    /// Der Name einer Wärmeübergabeart (RADIATOR, FLAECHE, KONVEKTOR); ohne Art die ideale
    /// Übergabe, eine unbekannte Art erscheint mit ihrem Schlüssel.
    /// </summary>
    public string UebergabeArtname(string? art) => art switch
    {
        null or "" or "IDEAL" => WindowsFormsApplication1.MyResource.Resource.GEBK_UEBERGABE_IDEAL,
        "RADIATOR" => WindowsFormsApplication1.MyResource.Resource.GEBK_UEBERGABE_RADIATOR,
        "FLAECHE" => WindowsFormsApplication1.MyResource.Resource.GEBK_UEBERGABE_FLAECHE,
        "KONVEKTOR" => WindowsFormsApplication1.MyResource.Resource.GEBK_UEBERGABE_KONVEKTOR,
        _ => art,
    };

    /// <summary>
    /// Text passes Resource.Culture to ResourceManager.GetString, so it resolves in the same
    /// culture as the generated properties; a null culture there means the current UI culture.
    /// Since every initializer runs during construction, each new instance performs one lookup per
    /// Text-backed property. A null result falls back to the key, so the property is never null.
    /// </summary>
    private static string Text(string schluessel) =>
        WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel, WindowsFormsApplication1.MyResource.Resource.Culture) ?? schluessel;
}
