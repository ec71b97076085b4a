/*
 * Holds the field names and messages of the building input check as plain settable strings, each
 * filled from the resources when an instance is created. Kopie makes a memberwise copy. Every
 * member is a string, so a text reassigned on the copy leaves the original unchanged. Kennwertname
 * and Groessenname turn a Huellbauteil, cast to int, into the name the check reports. Values 0 to
 * 4 map to the texts held here. Every other value, and for Groessenname also value 1, is looked up
 * in the GebaeudeHuelleTexte passed in.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von GebaeudePruef; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class GebaeudePrueftexte
{
    /// <summary>
    /// Each initialiser reads its resource once, when the instance is built. After that the
    /// property keeps its string until it is assigned. Assigning changes only this instance, and
    /// Kopie carries assigned values over to the copy.
    /// </summary>
    public string FeldBaujahr { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_FELD_BAUJAHR;
    public string FeldWohnflaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_WOHNFLAECHE;
    public string FeldWaermegewinne { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_WAERMEGEWINNE;
    public string MeldungNameFehlt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_NAME_LEER;
    public string MeldungZahlFehlt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_ZAHL;
    public string MeldungBaujahr { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_BAUJAHR;
    public string MeldungEnergiestandardWohnen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_ENERGIESTANDARD_WOHNEN;
    /// <summary>
    /// These three night-period messages are separate from the two field names FeldNachtBeginn and
    /// FeldNachtEnde below. Replacing a message leaves the field names as they are.
    /// </summary>
    public string MeldungNachtzeitNurEine { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_NACHTZEIT_NUR_EINE;
    public string MeldungNachtzeitGleich { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_NACHTZEIT_GLEICH;
    public string MeldungNachtzeitBereich { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_NACHTZEIT_BEREICH;
    public string FeldNachtBeginn { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_FELD_NACHT_BEGINN;
    public string FeldNachtEnde { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_FELD_NACHT_ENDE;
    /// <summary>
    /// There is one message per holiday period, in the order winter, Easter, summer, autumn. This
    /// is the same order as Ferienzeitraeume in GebaeudeStammblattTexte.
    /// </summary>
    public string MeldungFerienWinter { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_FERIEN_WINTER;
    public string MeldungFerienOstern { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_FERIEN_OSTERN;
    public string MeldungFerienSommer { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_FERIEN_SOMMER;
    public string MeldungFerienHerbst { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_FERIEN_HERBST;
    public string FeldFlaecheNutzer { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_FLAECHE_NUTZER;
    public string FeldFensterdurchlassgrad { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_FENSTERDURCHLASS;
    public string FeldRaumhoehe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_RAUMHOEHE;
    public string FeldLuftwechsel { get; set; } = WindowsFormsApplication1.MyResource.Resource.MP_FELD_LUFTWECHSEL;
    /// <summary>
    /// Groessenname uses neither of these two window labels. For Huellbauteil value 1 it takes
    /// LabelFFGesamt from the GebaeudeHuelleTexte passed in.
    /// </summary>
    public string FeldFFSued { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_FF_SUED;
    public string FeldFFNord { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_FF_NORD;
    /// <summary>
    /// Groessenname returns the four size names from here down for Huellbauteil values 0, 2, 3 and
    /// 4, in that order. For example, (int)bauteil 3 yields FeldGrundflaeche.
    /// </summary>
    public string FeldFlaecheAussenwand { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_FELD_FLAECHE_AUSSENWAND;
    public string FeldDachflaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_DACHFLAECHE;
    public string FeldGrundflaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_GRUNDFLAECHE;
    public string FeldSonstigeFlaechen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_SONST_FLAECHEN;
    /// <summary>
    /// Kennwertname maps Huellbauteil values 0 to 4 onto these five names in order, so (int)bauteil
    /// 1 gives FeldUFenster. Any other value goes to texte.Zeile(bauteil), so overriding these
    /// strings does not rename those rows.
    /// </summary>
    public string FeldUAussenwand { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_U_AUSSENWAND;
    public string FeldUFenster { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_U_FENSTER;
    public string FeldUDachflaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_U_DACHFLAECHE;
    public string FeldUGrundflaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_U_GRUNDFLAECHE;
    public string FeldUSonstiges { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_FELD_U_SONSTIGES;

    /// <summary>Eine eigenständige Kopie, deren Texte sich ändern lassen, ohne diese zu berühren.</summary>
    public GebaeudePrueftexte Kopie() => (GebaeudePrueftexte)MemberwiseClone();

    /// <summary>
    /// Der Feldname des Kennwerts eines Hüllbauteils (U-Wert der Flächen, ψ der Wärmebrücken),
    /// wie die Prüfung ihn nennt.
    /// </summary>
    public string Kennwertname(WindowsFormsApplication1.Huellbauteil bauteil, GebaeudeHuelleTexte texte) => (int)bauteil switch
    {
        0 => FeldUAussenwand,
        1 => FeldUFenster,
        2 => FeldUDachflaeche,
        3 => FeldUGrundflaeche,
        4 => FeldUSonstiges,
        _ => texte.Zeile(bauteil),
    };

    /// <summary>
    /// Der Feldname der Größe eines Hüllbauteils (Fläche, bei den Wärmebrücken die Länge), wie die
    /// Prüfung ihn nennt.
    /// </summary>
    public string Groessenname(WindowsFormsApplication1.Huellbauteil bauteil, GebaeudeHuelleTexte texte) => (int)bauteil switch
    {
        0 => FeldFlaecheAussenwand,
        1 => texte.LabelFFGesamt,
        2 => FeldDachflaeche,
        3 => FeldGrundflaeche,
        4 => FeldSonstigeFlaechen,
        _ => texte.Zeile(bauteil),
    };
}
