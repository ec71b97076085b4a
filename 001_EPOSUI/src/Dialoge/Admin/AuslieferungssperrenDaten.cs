using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>Ein Bereich, der für die Auslieferung gesperrt werden kann.</summary>
public sealed record AuslieferungssperreZeile(string Schluessel, string Titel, string Erklaerung, bool Gesperrt);

/// <summary>
/// Was der Sperrendialog zeigt: die Bereiche, die unbekannten Schlüssel der Datei als Text, den Ort
/// der Datei mit seinem Hinweis und ob dort gespeichert werden kann.
/// </summary>
public sealed record AuslieferungssperrenDaten(
    IReadOnlyList<AuslieferungssperreZeile> Zeilen,
    string Unbekannte,
    string Ort,
    string OrtHinweis,
    bool Speicherbar)
{
    /// <summary>Ohne Bereiche und ohne Ort.</summary>
    public static readonly AuslieferungssperrenDaten Leer = new(Array.Empty<AuslieferungssperreZeile>(), "", "", Resource.AUSL_KEIN_ORT, false);
}

/// <summary>Die Texte des Sperrendialogs, aus den Ressourcen vorbelegt.</summary>
public sealed class AuslieferungssperrenTexte
{
    public string Titel { get; set; } = Resource.AUSL_TITEL;
    public string Einleitung { get; set; } = Resource.AUSL_EINLEITUNG;
    public string Ok { get; set; } = Resource.AUSL_OK;
    public string Abbrechen { get; set; } = Resource.AUSL_ABBRECHEN;
}
