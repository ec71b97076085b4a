/*
 * Supplies the captions, labels, hints and messages for the envelope part of the building dialog
 * as settable string properties, each starting out with its matching resource string. The
 * initializers run once per construction, so every instance holds its own copies, and a caller can
 * replace any of them without touching the resources. Two nested text objects, one for heat
 * transfer and one for cold transfer, are created fresh with each instance. The choice lists
 * KonvektivWahl and RegelgroesseWahl and the row lookup Zeile are rebuilt on every call, partly
 * from the current properties and partly straight from the resources. Only the entries that read a
 * property pick up an override.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von GebaeudeHuelle; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class GebaeudeHuelleTexte
{
    /// <summary>
    /// Each string initializer here runs once, while the object is constructed. After that the
    /// value is a plain string in the auto-property, so this instance never reads the resource
    /// again, and a setter call changes only this instance.
    /// </summary>
    public string HinweisSpeichernUnter { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_SPEICHERN_UNTER;
    public string MarkeWirkungslos { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MARKE_WIRKUNGSLOS;
    public string HinweisEinordnung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_EINORDNUNG;
    public string MarkeDatei { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MARKE_DATEI;
    public string MarkeVorgabe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MARKE_VORGABE;
    public string MarkeGeerbt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MARKE_GEERBT;
    public string MarkeHand { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MARKE_HAND;
    /// <summary>
    /// RueckfallBauweise and RueckfallBauweiseKeine, and likewise the two window fallbacks below,
    /// come from separate resource keys. Nothing in this class chooses between the texts of a pair;
    /// that choice belongs to the code that reads them.
    /// </summary>
    public string RueckfallBauweise { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_RUECKFALL_BAUWEISE;
    public string RueckfallBauweiseKeine { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_RUECKFALL_BAUWEISE_KEINE;
    public string RueckfallFenster { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_RUECKFALL_FENSTER;
    public string RueckfallFensterKeines { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_RUECKFALL_FENSTER_KEINES;
    public string ZonenVorgabeHoehe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZONEN_VORGABE_HOEHE;
    public string ZonenVorgabeLuftwechsel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZONEN_VORGABE_LUFTWECHSEL;
    /// <summary>
    /// The two method texts share their suffixes with the values VDI6007 and TAGESBILANZ that
    /// GebaeudeKatalogDaten.Rechenweg documents. This class only provides the wording and does no
    /// mapping from the stored value to a text.
    /// </summary>
    public string RechenwegVdi6007 { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_RECHENWEG_VDI6007;
    public string RechenwegTagesbilanz { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_RECHENWEG_TAGESBILANZ;
    /// <summary>
    /// The three boundary texts match by name the values ERDREICH, KELLER and AUSSENLUFT documented
    /// for GebaeudeKatalogDaten.GrundflaecheRandbedingung. Picking the text for a stored value is
    /// not done in this class.
    /// </summary>
    public string RandErdreich { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_RAND_ERDREICH;
    public string RandKeller { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_RAND_KELLER;
    public string RandAussenluft { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_RAND_AUSSENLUFT;
    public string MeldungSpeichernUnterAngelegt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_SPEICHERN_UNTER_ANGELEGT;
    public string SpalteBauteil { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_SP_BAUTEIL;
    /// <summary>
    /// From here on several property names differ from their resource keys: SpalteKennwert,
    /// SpalteGroesse, SpalteLeitwert, HinweisFensterflaeche and GruppeFenster. To trace a text to
    /// its resource, search for the key in the initializer, not for the property name.
    /// </summary>
    public string SpalteKennwert { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_SP_U_PSI;
    public string SpalteGroesse { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_SP_A_L;
    public string SpalteLeitwert { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_SP_UA;
    public string GruppeHuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_HUELLE;
    public string SpalteRandbedingung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_SP_RANDBEDINGUNG;
    public string SperreErdreichUWirksam { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_SPERRE_ERDREICH_U_WIRKSAM;
    public string HinweisFensterflaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_FENSTER_SUMME;
    public string LabelKellertemperatur { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KELLERTEMPERATUR;
    public string LabelErdreichUWirksam { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_ERDREICH_U_WIRKSAM;
    public string HinweisErdreichUWirksam { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_ERDREICH_U_WIRKSAM;
    public string GruppeLeitwerte { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_LEITWERTE;
    public string LabelHT { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HT;
    public string LabelHVe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HVE;
    public string LabelHGes { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HGES;
    public string LabelHTGewichtet { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HT_GEWICHTET;
    public string HinweisLueftung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_LUEFTUNG;
    public string HinweisGewichte { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_GEWICHTE;
    public string GruppeFenster { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_FENSTER_ORIENTIERUNG;
    public string LabelFFOst { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_FF_OST;
    public string FeldFFOst { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_FF_OST;
    public string LabelFFWest { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_FF_WEST;
    public string FeldFFWest { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_FF_WEST;
    public string LabelFFSummeOstWest { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_FF_SUMME_OW;
    public string LabelFFGesamt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_FF_GESAMT;
    public string GruppeTagesbilanz { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_TAGESBILANZ;
    /// <summary>
    /// Unlike the strings, this is a nested text object created with new() for each instance. Two
    /// GebaeudeHuelleTexte therefore never share it unless a caller assigns the same object to
    /// both, and replacing it swaps all heat-transfer texts at once.
    /// </summary>
    public WaermeuebergabeTexte Uebergabe { get; set; } = new();
    public string LabelKuehlleistungMax { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLLEISTUNG_MAX;
    public string LabelKuehlungAktiv { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLUNG_AKTIV;
    public string VorgabeUnbegrenzt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_VORGABE_UNBEGRENZT;
    public string ZeileKuehlungProjekt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_KUEHLUNG_PROJEKT;
    public string ZeileKuehlungBestandsweg { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_KUEHLUNG_BESTANDSWEG;
    public string JeZoneLuftwechsel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_JEZONE_LUFTWECHSEL;
    public string MeldungUngueltig { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_UNGUELTIG;
    public string MeldungLuftwechsel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_LUFTWECHSEL;
    public string LabelWaermerueckgewinnung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_WAERMERUECKGEWINNUNG;
    /// <summary>
    /// This label reads GEBK_LBL_KONVEKTIV_EIGEN. The third entry of KonvektivWahl reads the
    /// different key GEBK_KONVEKTIV_EIGEN straight from the resources, so overriding this property
    /// does not rename that choice.
    /// </summary>
    public string LabelKonvektivEigen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KONVEKTIV_EIGEN;
    public string GruppeModellparameter { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_MODELLPARAMETER;
    public string LabelRechenweg { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_RECHENWEG;
    public string LabelRahmenanteil { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_RAHMENANTEIL;
    public string LabelVerschattung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_VERSCHATTUNG;
    public string LabelMasseanteil { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_MASSEANTEIL;
    public string LabelInnenflaechenfaktor { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_INNENFLAECHENFAKTOR;
    public string LabelHeizungStrahlung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HEIZUNG_STRAHLUNG;
    public string LabelHeizleistungMax { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HEIZLEISTUNG_MAX;
    public string LabelAussenStrahlung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_AUSSEN_STRAHLUNG;
    public string JeZoneRaumhoehe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_JEZONE_RAUMHOEHE;
    public string VorgabeKuehlungAus { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_VORGABE_KUEHLUNG_AUS;
    /// <summary>
    /// RegelgroesseWahl builds its entries straight from GEBK_REGELGROESSE_RAUMLUFT and
    /// GEBK_REGELGROESSE_OPERATIV, not from this property or RegelgroesseRaumluft, so replacing
    /// either text leaves the choice list unchanged. The list puts RAUMLUFT at Id 0 and OPERATIV at
    /// Id 1, the reverse of the declaration order here.
    /// </summary>
    public string RegelgroesseOperativ { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_REGELGROESSE_OPERATIV;
    public string RegelgroesseRaumluft { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_REGELGROESSE_RAUMLUFT;
    public string LabelSommerlueftungLuftwechsel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_SOMMERLUEFTUNG_LUFTWECHSEL;
    public string LabelSommerlueftungAbstand { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_SOMMERLUEFTUNG_ABSTAND;
    public string LabelSsHeiztagOffen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_SS_HEIZTAG_OFFEN;
    public string LabelInnereLastenKonvektiv { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_INNERE_LASTEN_KONVEKTIV;
    public string LabelRegelgroesse { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_REGELGROESSE;
    public string HinweisRegelgroesseUebergabe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_REGELGROESSE_UEBERGABE;
    public string LabelSommerlueftung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_SOMMERLUEFTUNG;
    /// <summary>
    /// KonvektivWahl uses KonvektivNorm as entry Id 0 and KonvektivVdi as Id 1 and rebuilds the
    /// list on every read, so a value set here shows up the next time the list is read. Id 2 always
    /// comes from the resources.
    /// </summary>
    public string KonvektivNorm { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_KONVEKTIV_NORM;
    public string KonvektivVdi { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_KONVEKTIV_VDI;
    /// <summary>
    /// Zeile returns this property for envelope part 3, so an override here changes the floor-slab
    /// row label. Every other case returns a resource string directly, including values 7 and
    /// above, which fall to the discard arm.
    /// </summary>
    public string ZeileBodenplatte { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_BODENPLATTE;
    public string HinweisModellparameter { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_MODELLPARAMETER;
    /// <summary>
    /// GruppeKuehlung is the last plain string. The cold-transfer texts follow as their own nested
    /// object, created per instance like Uebergabe.
    /// </summary>
    public string GruppeKuehlung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_KUEHLUNG;

    /// <summary>Die Texte der Kälteübergabe.</summary>
    public KuehluebergabeTexte Kuehluebergabe { get; set; } = new();

    /// <summary>Die Wahl des konvektiven Anteils der inneren Lasten: Norm, VDI 6007, eigener Wert.</summary>
    public IReadOnlyList<(int Id, string Name)> KonvektivWahl =>
        [(0, KonvektivNorm), (1, KonvektivVdi), (2, WindowsFormsApplication1.MyResource.Resource.GEBK_KONVEKTIV_EIGEN)];

    /// <summary>Die Wahl der Regelgröße: Raumlufttemperatur oder operative Temperatur.</summary>
    public IReadOnlyList<(int Id, string Name)> RegelgroesseWahl =>
        [(0, WindowsFormsApplication1.MyResource.Resource.GEBK_REGELGROESSE_RAUMLUFT),
         (1, WindowsFormsApplication1.MyResource.Resource.GEBK_REGELGROESSE_OPERATIV)];

    /// <summary>
    /// Die Zeile eines Hüllbauteils im Einzonenmodell: die fünf Flächen (Außenwand, Fenster, Dach,
    /// Bodenplatte, Sonstiges), danach die drei Wärmebrücken (Fenster/Wand, Außenwand/Keller,
    /// Wand/Dach) in der Reihenfolge von <see cref="WindowsFormsApplication1.Huellbauteil"/>.
    /// </summary>
    public string Zeile(WindowsFormsApplication1.Huellbauteil bauteil) => (int)bauteil switch
    {
        0 => WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_AUSSENWAND,
        1 => WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_FENSTER,
        2 => WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_DACH,
        3 => ZeileBodenplatte,
        4 => WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_SONSTIGES,
        5 => WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_WB_FENSTER,
        6 => WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_WB_KELLER,
        _ => WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_WB_DACH,
    };
}
