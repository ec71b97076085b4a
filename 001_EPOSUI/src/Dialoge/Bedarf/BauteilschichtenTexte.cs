/*
 * Holds the layer-table texts as settable strings; BauteilaufbauTexte creates one instance for its
 * Schichten property. Each property reads a generated resource property once, when the instance is
 * created. A text can be overwritten afterwards without affecting other instances.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von Bauteilschichten; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class BauteilschichtenTexte
{
    /// <summary>
    /// Luftschicht and LuftschichtHinweis read two separate keys, so a label and its hint can be
    /// reworded independently.
    /// </summary>
    public string Luftschicht { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_LUFTSCHICHT;
    /// <summary>
    /// Schicht and RSchicht read the same key, BTA_R_SCHICHT, so they start equal. They are still
    /// independent strings, and overwriting one leaves the other unchanged.
    /// </summary>
    public string Schicht { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_R_SCHICHT;
    public string Baustoff { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_BAUSTOFF;
    public string SpalteDicke { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SP_DICKE;
    public string SpalteLambda { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SP_LAMBDA;
    public string SpalteRho { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SP_RHO;
    public string SpalteCp { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SP_CP;
    public string LuftschichtHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_HINWEIS_LUFTSCHICHT;
    public string NachInnen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_BTN_INNEN;
    public string NachAussen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_BTN_AUSSEN;
    public string Entfernen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_BTN_ENTFERNEN;
    public string SpalteAbschnitt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SP_ABSCHNITT;
    public string SpalteFlaechenanteil { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SP_FLAECHENANTEIL;
    public string AbschnittNeu { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_ABSCHNITT_NEU;
    /// <summary>
    /// Ebenensumme and EbenensummeWarnung are captions only. The sum itself comes from the working
    /// state, which BauteilaufbauKiSchicht.Ebenensumme reads.
    /// </summary>
    public string Ebenensumme { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_ABS_EBENENSUMME;
    public string EbenensummeWarnung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_ABS_EBENENSUMME_WARN;
    /// <summary>
    /// Leer reads BTA_LEER, the same key as BauteilaufbauTexte.LeerKatalog, so both start with the
    /// same text.
    /// </summary>
    public string Leer { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LEER;
    public string NeueSchicht { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_BTN_NEUE_SCHICHT;
    public string ROffen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_R_OFFEN;
    public string RSchicht { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_R_SCHICHT;
    /// <summary>
    /// Each Summe text reads its own BTA_SUMME key, and none of them holds a number; the caller
    /// supplies the values.
    /// </summary>
    public string SummeOffen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_OFFEN;
    public string SummeRsi { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_RSI;
    public string SummeR { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_R;
    public string SummeRse { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_RSE;
    public string SummeRtOben { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_RT_OBEN;
    public string SummeRtUnten { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_RT_UNTEN;
    public string SummeRtMittel { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_RT_MITTEL;
    public string SummeFehlerschranke { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_FEHLERSCHRANKE;
    public string SummeRt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_RT;
    public string SummeU { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_U;
    public string SummeC { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_C;
    public string SummeTbt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_TBT;
    public string SummeTbtOffen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SUMME_TBT_OFFEN;
    public string HerleitungU { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_HERLEITUNG_U;
    public string HerleitungTbt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_HERLEITUNG_TBT;
    public string FreieEingabe { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_FREIE_EINGABE;
    public string EinheitMm { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_EINHEIT_MM;
    public string Richtung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_RICHTUNG;
    public string Raster { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_RASTER;
    /// <summary>
    /// Belueftet reads AFB_DLG_BELUEFTET, the one key outside the BTA group that every other text
    /// here uses. Removing that key breaks this initializer at compile time.
    /// </summary>
    public string Belueftet { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_BELUEFTET;
}
