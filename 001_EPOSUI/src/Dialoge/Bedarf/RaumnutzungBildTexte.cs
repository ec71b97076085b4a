using EPOS.UI.Bausteine;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte des Bildeditors eines Raumnutzungsprofils (Wege, Fragen, Stunden- und Einfügefelder,
/// Vorschau); jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann danach überschrieben
/// werden.
/// </summary>
public sealed class RaumnutzungBildTexte
{
    public string Titel { get; set; } = R.RNP_ED_TITEL;
    public string TitelFrage { get; set; } = R.RNP_ED_TITEL_FRAGE;
    public string LabelWeg { get; set; } = R.RNP_ED_LBL_WEG;
    public string LabelVorschau { get; set; } = R.RNP_ED_LBL_VORSCHAU;
    public string LabelTeppich { get; set; } = R.RNP_ED_LBL_TEPPICH;
    public string LabelWoche { get; set; } = R.RNP_ED_LBL_WOCHE;
    public string WegKennwerte { get; set; } = R.RNP_ED_WEG_KENNWERTE;
    public string WegZeilenbild { get; set; } = R.RNP_ED_WEG_ZEILENBILD;
    public string WegStunden { get; set; } = R.RNP_ED_WEG_STUNDEN;
    public string HinweisKennwerte { get; set; } = R.RNP_ED_HINWEIS_KENNWERTE;
    public string HinweisZeilenbild { get; set; } = R.RNP_ED_HINWEIS_ZEILENBILD;
    public string HinweisStunden { get; set; } = R.RNP_ED_HINWEIS_STUNDEN;
    public string HinweisLuft { get; set; } = R.RNP_ED_HINWEIS_LUFT;
    public string HinweisLeer { get; set; } = R.RNP_ED_HINWEIS_LEER;
    public string GrundNurLesen { get; set; } = R.SATZBEARB_NUR_LESEN;
    /// <summary>Die Fragen vor einem Wechsel, der ein Bild verwirft: {0} die Größe.</summary>
    public string FrageKennwerte { get; set; } = R.RNP_ED_FRAGE_KENNWERTE;
    public string FrageStunden { get; set; } = R.RNP_ED_FRAGE_STUNDEN;
    public string FrageZeilenbild { get; set; } = R.RNP_ED_FRAGE_ZEILENBILD;
    public string TextNichtBelegt { get; set; } = R.RNP_ED_TXT_NICHT_BELEGT;
    public WochenrasterTexte Raster { get; set; } = new();

    /// <summary>Der Name eines Stundenfelds: {0} die Tagesart, {1} die Stunde.</summary>
    public string LabelStunde { get; set; } = R.RNP_ED_LBL_STUNDE;
    public string TagesartWerktag { get; set; } = R.RNP_LBL_TAGESART_WERKTAG;
    public string TagesartFrei { get; set; } = R.RNP_LBL_TAGESART_FREI;
    /// <summary>Der Name des Einfügefelds: {0} die Tagesart.</summary>
    public string LabelEinfuegen { get; set; } = R.RNP_ED_LBL_EINFUEGEN;
    public string KnopfEinfuegen { get; set; } = R.RNP_ED_BTN_EINFUEGEN;
    public string PlatzhalterEinfuegen { get; set; } = R.RNP_ED_PH_EINFUEGEN;
    public string GrundEinfuegen { get; set; } = R.RNP_ED_GRUND_EINFUEGEN;
    /// <summary>Der eingefügte Text nennt nicht 24 Werte: {0} die gelesene Anzahl.</summary>
    public string MeldungAnzahl { get; set; } = R.RNP_ED_MSG_ANZAHL;
    /// <summary>Ein eingefügter Wert ist keine Zahl oder liegt außerhalb der Grenzen: {0} der Wert, {1} die Stunde.</summary>
    public string MeldungWert { get; set; } = R.RNP_ED_MSG_WERT;
}
