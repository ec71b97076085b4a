/*
 * Data types for the catalogue reconciliation: one row per compared record with its table,
 * catalogue, key, record, action and note; the version of the database and of the package, with
 * the package path and a log; the answer of one step, whose null Stand keeps the previous state;
 * and the dialog's labels. Apart from default values, none of these types has any logic.
 */
namespace EPOS.UI.Dialoge.Admin;

/// <summary>
/// Positional and immutable, so each row is fixed once it is created. Wiederherstellbar is a plain
/// flag that belongs to the row.
/// </summary>
public sealed record KatalogabgleichZeile(
    string Tabelle,
    string Katalog,
    string Schluessel,
    string Satz,
    string Aktion,
    string Hinweis,
    bool Wiederherstellbar);

public sealed record KatalogabgleichStand(
    string FassungDatenbank,
    string FassungPaket,
    string Paketpfad,
    bool PaketVorhanden,
    IReadOnlyList<string> Protokoll)
{
    /// <summary>
    /// The starting state: both versions show a dash, the path is empty, the package counts as
    /// absent and the log is empty. The same instance is returned on every access.
    /// </summary>
    public static KatalogabgleichStand Leer { get; } = new("—", "—", "", false, new List<string>());
}

/// <summary>
/// Die Antwort eines Schritts des Katalogabgleichs: ob er gelang, seine Meldung, die Vergleichsliste
/// mit ihrer Zusammenfassung und der neue Stand (null = der alte bleibt).
/// </summary>
public sealed record KatalogabgleichAntwort(
    bool Ok,
    string? Meldung,
    IReadOnlyList<KatalogabgleichZeile>? Zeilen,
    string? Zusammenfassung,
    KatalogabgleichStand? Stand);

/// <summary>Die Texte des Katalogabgleichs, aus den Ressourcen vorbelegt.</summary>
public sealed class KatalogabgleichTexte
{
    /// <summary>
    /// Each default is read from the resources when an instance is created, and any label can be
    /// replaced afterwards through its setter.
    /// </summary>
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_TITEL;
    public string Einleitung { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_EINLEITUNG;
    public string ReiterGeraete { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_REITER_GERAETE;
    /// <summary>
    /// Unlike the other defaults, this label and Ja and Nein are fixed literals and do not come
    /// from the resources.
    /// </summary>
    public string ReiterZapfprofil { get; set; } = "Zapfprofile";
    public string FassungDatenbank { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_FASSUNG_DB;
    public string FassungPaket { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_FASSUNG_PAKET;
    public string Paketort { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_PAKETORT;
    public string Protokoll { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_PROTOKOLL;
    public string Pruefen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_BTN_PRUEFEN;
    public string Abgleichen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_BTN_ABGLEICHEN;
    public string Wiederherstellen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_BTN_WIEDERHERSTELLEN;
    public string Schliessen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_BTN_SCHLIESSEN;
    public string FrageAbgleichen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_FRAGE_ABGLEICHEN;
    public string FrageWiederherstellen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_FRAGE_WIEDERHERSTELLEN;
    public string KeineAenderung { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_KEINE_AENDERUNG;
    public string Leer { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_LEER;
    public string NurGeprueft { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_NUR_GEPRUEFT;
    public string SpalteKatalog { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_SPALTE_KATALOG;
    public string SpalteSatz { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_SPALTE_SATZ;
    public string SpalteAktion { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_SPALTE_AKTION;
    public string SpalteHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_SPALTE_HINWEIS;
    public string SpalteHandlung { get; set; } = WindowsFormsApplication1.MyResource.Resource.KABG_SPALTE_HANDLUNG;
    public string Ja { get; set; } = "Ja";
    public string Nein { get; set; } = "Nein";
}
