/*
 * Holds the display texts for the time-series export form. Each property starts with the value of
 * the matching member of the statically imported Resource class. Callers can replace any text
 * after construction, so a form can use these defaults or its own wording.
 */
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Export;

/// <summary>
/// Texte der Zeitreihen-Exportmaske, aus den Ressourcen vorbelegt.
/// </summary>
public sealed class GebaeudeZeitreihenExportTexte
{
    /// <summary>
    /// The initializers run once for each new instance, so every instance reads the Resource
    /// members at construction. Later changes to the setters affect only that instance.
    /// </summary>
    public string Titel { get; set; } = GEXP_UI_TITEL;
    public string Unterzeile { get; set; } = GEXP_UI_UNTERZEILE;
    public string Hinweis { get; set; } = GEXP_UI_HINWEIS;
    public string GruppeTemperaturen { get; set; } = GEXP_UI_GRP_TEMP;
    public string GruppeLeistungen { get; set; } = GEXP_UI_GRP_LEISTUNG;
    public string GruppeZustaende { get; set; } = GEXP_UI_GRP_ZUSTAND;
    public string Zeitraum { get; set; } = GEXP_UI_ZEITRAUM;
    public string ZrJahr { get; set; } = GEXP_UI_ZR_JAHR;
    public string ZrMonat { get; set; } = GEXP_UI_ZR_MONAT;
    public string ZrVonBis { get; set; } = GEXP_UI_ZR_VONBIS;
    public string Monatswahl { get; set; } = GEXP_UI_MONATSWAHL;
    public string Von { get; set; } = GEXP_UI_VON;
    public string Bis { get; set; } = GEXP_UI_BIS;
    public string Raster { get; set; } = GEXP_UI_RASTER;
    public string RaStunde { get; set; } = GEXP_UI_RA_STUNDE;
    public string RaTag { get; set; } = GEXP_UI_RA_TAG;
    public string RaMonat { get; set; } = GEXP_UI_RA_MONAT;
    public string RasterRegel { get; set; } = GEXP_UI_RASTER_REGEL;
    public string ZeitbezugRegel { get; set; } = GEXP_UI_ZEITBEZUG_REGEL;
    public string Herkunft { get; set; } = GEXP_UI_HERKUNFT;
    public string Vorschau { get; set; } = GEXP_UI_VORSCHAU;
    public string Dateizeile { get; set; } = GEXP_UI_DATEIZEILE;
    public string Exportieren { get; set; } = GEXP_UI_EXPORTIEREN;
    public string KeineDaten { get; set; } = GEXP_UI_KEINE_DATEN;
    /// <summary>
    /// Unlike the other defaults, this one comes from GEXP_KEINE_REIHE, which lacks the UI_ part of
    /// the name.
    /// </summary>
    public string KeineReihe { get; set; } = GEXP_KEINE_REIHE;
}
