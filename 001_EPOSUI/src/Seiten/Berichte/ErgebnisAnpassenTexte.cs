using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>Wie eine Gruppe des Ergebnisvergleichs erscheint.</summary>
public enum ErgebnisGruppenZustand
{
    /// <summary>Aufgeklappt mit allen Zeilen.</summary>
    Offen,

    /// <summary>Nur die Kopfzeile.</summary>
    Zugeklappt,

    /// <summary>Gar nicht.</summary>
    Ausgeblendet
}

/// <summary>
/// Die Texte des Dialogs, der den Ergebnisvergleich anpasst, und seines Knopfes — vorbelegt aus
/// den Ressourcen (Schlüssel BK_ERG_ANP_…).
/// </summary>
public sealed class ErgebnisAnpassenTexte
{
    public string Titel { get; set; } = Resource.BK_ERG_ANP_TITEL;
    public string Knopf { get; set; } = Resource.BK_ERG_ANP_KNOPF;
    public string Hinweis { get; set; } = Resource.BK_ERG_ANP_HINWEIS;
    public string Offen { get; set; } = Resource.BK_ERG_ANP_OFFEN;
    public string Zugeklappt { get; set; } = Resource.BK_ERG_ANP_ZUGEKLAPPT;
    public string Ausgeblendet { get; set; } = Resource.BK_ERG_ANP_AUSGEBLENDET;
    public string Kennzahlen { get; set; } = Resource.BK_ERG_ANP_KENNZAHLEN;
    public string KennzahlenAnzahl { get; set; } = Resource.BK_ERG_ANP_KENNZAHLEN_ANZAHL;
    public string OhneWert { get; set; } = Resource.BK_ERG_ANP_OHNE_WERT;
    public string OhneWertErklaerung { get; set; } = Resource.BK_ERG_ANP_OHNE_WERT_ERKL;
    public string OhneWertHinweis { get; set; } = Resource.BK_ERG_ANP_OHNE_WERT_HINWEIS;
    public string OhneWertHinweisEins { get; set; } = Resource.BK_ERG_ANP_OHNE_WERT_HINWEIS_EINS;
    public string Standard { get; set; } = Resource.BK_ERG_ANP_STANDARD;
    public string Ok { get; set; } = Resource.ALLG_BTN_OK;
    public string Abbrechen { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
}
