/*
 * Holds the display texts of the economic-efficiency page as plain settable string properties with
 * no logic of their own. Every default is set once when an instance is built, either from a
 * resource lookup or from a fixed German literal, and any property can be overwritten afterwards.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die Texte der Wirtschaftlichkeitsseite: der Umschalter der Ansichten, die Abschnitte der
/// Kennzahlansicht, die fünf Blöcke der Bewertung nach DIN EN 17463 und die Bildnamen — vorbelegt
/// aus den Ressourcen (Schlüssel WIRT_…), wo es sie gibt.
/// </summary>
public sealed class WirtschaftlichkeitSeiteTexte
{
    /// <summary>
    /// Resource lookups run in the initializers, so each instance keeps the texts of the culture in
    /// effect when it was built; a later culture change does not reach an existing instance.
    /// </summary>
    public string UmschalterTitel { get; set; } = Resource.WIRT_UMSCH_TITEL;
    public string UmschalterKennzahlen { get; set; } = Resource.WIRT_UMSCH_KENNZAHLEN;
    /// <summary>
    /// The same resource key also fills ZumBerichtValeri, so both start with the same text but can
    /// be set separately.
    /// </summary>
    public string UmschalterValeri { get; set; } = Resource.WIRT_UMSCH_VALERI;

    public string AbsLohnt { get; set; } = Resource.WIRT_ABS_LOHNT;
    public string AbsSicher { get; set; } = Resource.WIRT_ABS_SICHER;
    public string AbsWoraus { get; set; } = Resource.WIRT_ABS_WORAUS;
    public string AbsAnnahmen { get; set; } = Resource.WIRT_ABS_ANNAHMEN;
    public string AnnahmenTitel { get; set; } = Resource.WIRT_ANN_TITEL;

    /// <summary>
    /// Each of the five blocks has a title (BlockN) and a norm line (NormN); all five norm lines
    /// start empty.
    /// </summary>
    public string Block1 { get; set; } = "Rahmen der Bewertung";
    public string Norm1 { get; set; } = "";
    /// <summary>
    /// This and the other literal defaults do not come from resources, so they stay German whatever
    /// the culture.
    /// </summary>
    public string RechnungNominal { get; set; } = "Gerechnet wird mit nominalen Preisen; Preissteigerungen gehen über die Szenarien ein.";
    public string Block2 { get; set; } = "Zahlungsreihen";
    public string Norm2 { get; set; } = "";
    public string Block2Hinweis { get; set; } = "Die Zahlungen je Jahr des gewählten Stands und Szenarios.";
    public string Block3 { get; set; } = "Kennzahlen";
    public string Norm3 { get; set; } = "";
    public string KennzahlHinweis { get; set; } = Resource.WIRT_KZ_NACHRICHTLICH;
    public string Block4 { get; set; } = "Szenarien und Sensitivität";
    public string Norm4 { get; set; } = "";
    public string Block5 { get; set; } = "Nicht-monetäre Wirkungen";
    public string Norm5 { get; set; } = "";

    /// <summary>Die Zeile der genannten nicht-monetären Wirkungen; {0} ist ihr Kurztext.</summary>
    public string NichtMonetaerZeile { get; set; } = "Nicht-monetäre Wirkungen: {0}";

    /// <summary>
    /// From here on, resource-backed texts and literal ones are mixed, one property per label or
    /// picture name.
    /// </summary>
    public string KarteUnter { get; set; } = Resource.WIRT_EMPF_KARTE_UNTER;
    public string EmpfehlungRegel { get; set; } = Resource.WIRT_EMPF_REGEL;
    public string KennzahltafelTitel { get; set; } = Resource.WIRT_KZ_TAFEL_TITEL;
    public string BandbreiteTitel { get; set; } = Resource.WIRT_SZ_BANDBREITE_TITEL;
    public string SpanneBild { get; set; } = Resource.WIRT_SPANNE_TITEL;
    public string SensitivitaetTitel { get; set; } = Resource.WIRT_SENS_TITEL;
    public string GliederungNichtGerechnet { get; set; } = "Die Gliederung des Kapitalwerts liegt erst nach der Berechnung vor.";
    public string BrueckeBild { get; set; } = "Vom Kapitalwert der Referenz zum Kapitalwert der Variante";
    public string LaufwirkungTitel { get; set; } = "Wirkung der Laufzeit";
    public string ZrStand { get; set; } = Resource.WIRT_ZR_STAND;
    public string ZrSzenario { get; set; } = Resource.WIRT_ZR_SZENARIO;
    public string ZahlungsstromBild { get; set; } = "Zahlungsstrom je Jahr";
    public string ZumBerichtKnopf { get; set; } = "Zum Bericht…";
    public string ZumBerichtKurztext { get; set; } = Resource.WIRT_ZUM_BERICHT_KURZ;
    public string ZumBerichtGesperrt { get; set; } = Resource.WIRT_ZUM_BERICHT_GESPERRT;

    /// <summary>Der Name, unter dem die ValERI-Ansicht das Szenario an den Bericht übergibt.</summary>
    public string ZumBerichtValeri { get; set; } = Resource.WIRT_UMSCH_VALERI;
}
