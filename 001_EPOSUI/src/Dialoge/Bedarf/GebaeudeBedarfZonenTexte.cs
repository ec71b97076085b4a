/*
 * Holds the captions of the zone overview in the building simulation: group title, diagram entry
 * for the whole building, placeholder for unheated zone images, column headers, the heated yes and
 * no words, and the derivation texts. Each property reads its resource string once, when the
 * instance is created. A later change of resource culture therefore does not alter an existing
 * instance, and a caller may overwrite any text afterwards.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte der Zonenübersicht in der Gebäudesimulation; jeder Text wird beim Anlegen aus den
/// Ressourcen gelesen und kann danach überschrieben werden.
/// </summary>
public sealed class GebaeudeBedarfZonenTexte
{
    /// <summary>
    /// This is the caption of the whole zone group, as opposed to the column headers below.
    /// </summary>
    public string Gruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_GRP_ZONEN;
    /// <summary>Der Eintrag des ganzen Gebäudes in der Diagrammwahl.</summary>
    public string EintragGebaeude { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_DIAGRAMM_GEBAEUDE;
    /// <summary>Platzhalter des Bildes einer unbeheizten Zone; {0} ist der Zonenname.</summary>
    public string BildUnbeheizt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_BILD_ZONE_UNBEHEIZT;
    /// <summary>
    /// The column headers follow; each can be replaced on its own without touching the others.
    /// </summary>
    public string SpalteZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SP_ZONE;
    public string SpalteBeheizt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SP_BEHEIZT;
    public string SpalteHeizwaerme { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_HEIZWAERME;
    public string SpalteMaxLast { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_MAX_LAST;
    public string SpalteRaumtemperatur { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_RAUMTEMPERATUR;
    public string SpalteUeberhitzung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_UEBERHITZUNG;
    public string SpalteUebertemperatur { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_UEBERTEMPERATUR;
    /// <summary>
    /// Unlike its neighbours, this header is a fixed German literal rather than a resource string,
    /// so it stays the same under every resource culture.
    /// </summary>
    public string SpalteNachtauskuehlung { get; set; } = "Nachtauskühlung";
    public string SpalteKaelte { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_KAELTE;
    public string SpalteKaeltespitze { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_KAELTESPITZE;
    public string SpalteKuehlstunden { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_KUEHLSTUNDEN;
    public string SpalteVorlauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_VORLAUF;
    public string SpalteRuecklauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_RUECKLAUF;
    public string SpalteBegrenzt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_SP_ZONE_BEGRENZT;
    /// <summary>
    /// These two words fill the heated column, one for each state of a zone.
    /// </summary>
    public string BeheiztJa { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BEHEIZT_JA;
    public string BeheiztNein { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BEHEIZT_NEIN;
    public string Herleitung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_HRL_ZONEN;
    /// <summary>
    /// This property and the one above are separate resource texts, so each can be changed without
    /// affecting the other.
    /// </summary>
    public string HerleitungUebergabe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_HRL_ZONEN_UEBERGABE;
    /// <summary>{0} Stunden, {1} Heizwärme und {2} Kühlenergie in kWh, die gleichzeitig anfallen.</summary>
    public string HerleitungGleichzeitig { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_HRL_ZONEN_GLEICHZEITIG;
}
