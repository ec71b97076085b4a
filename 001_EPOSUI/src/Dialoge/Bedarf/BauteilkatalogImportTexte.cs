/*
 * Holds the display texts of the component-catalogue import as settable string properties. Every
 * property is initialized from a generated resource property when the instance is created and can
 * be overwritten afterwards. Nothing reloads the values, so a later change of UI culture does not
 * reach an existing instance.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von BauteilkatalogImport; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class BauteilkatalogImportTexte
{
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_TITEL;
    public string Hinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_HINWEIS;
    public string Datei { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_DATEI;
    public string Filter { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_FILTER;
    public string Durchsuchen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_DURCHSUCHEN;
    public string Vorschau { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_VORSCHAU;
    public string Abgelehnt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_ABGELEHNT;
    public string Quelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_QUELLE;
    /// <summary>
    /// The six Spalte properties read BKI_SP keys. Each is a plain string, so a caller that
    /// overwrites one changes only that caption, and only on this instance.
    /// </summary>
    public string SpalteSatzart { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_SP_SATZART;
    public string SpalteNeu { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_SP_NEU;
    public string SpalteKatalog { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_SP_KATALOG;
    public string SpalteQuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_SP_QUELLE;
    public string SpalteWieder { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_SP_WIEDER;
    public string SpalteAbgelehnt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_SP_ABGELEHNT;
    public string Gekennzeichnet { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_GEKENNZEICHNET;
    public string MitBaustoff { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_MIT_BAUSTOFF;
    public string LambdaSkaliert { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_LAMBDA_SKALIERT;
    public string Gliederung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_GLIEDERUNG;
    public string Gruende { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_GRUENDE;
    public string Codes { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_CODES;
    public string Protokoll { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_PROTOKOLL;
    public string Nachtrag { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_NACHTRAG;
    /// <summary>
    /// Nachtrag, NachtragAusfuehren and NachtragTipp read three separate keys, so overwriting one
    /// does not change the others.
    /// </summary>
    public string NachtragAusfuehren { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_NACHTRAG_AUSFUEHREN;
    public string Uebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_UEBERNEHMEN;
    public string Schliessen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_SCHLIESSEN;
    public string NachtragTipp { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_NACHTRAG_TIPP;
    /// <summary>
    /// OkSperre, like every text here, comes from a BKI key, and removing that key from the
    /// resources makes this initializer fail to compile.
    /// </summary>
    public string OkSperre { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_OK_SPERRE;
}
