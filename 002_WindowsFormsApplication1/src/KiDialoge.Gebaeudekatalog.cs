using KiKern;

namespace WindowsFormsApplication1;

public static partial class KiDialoge
{
    /// <summary>Der Gebäude-Katalogeditor im Projekt: die Felder des Katalogsatzes mit Betriebsart, Nutzungsprofilen und Zonen.</summary>
    private static KiDialog GebaeudeKatalog() => new(
        "Form_Gebaeude1",
        KiDialogTexte.MaskeGebaeudeKatalog,
        GebaeudeKatalogFelder(false).ToArray(),
        new[]
        {
            new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
            new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden),
        });

    /// <summary>Die Gebäude-Verwaltung: dieselben Felder in der Verwaltung, ohne Betriebsart, Nutzungsprofile und Zonen.</summary>
    private static KiDialog GebaeudeVerwaltung() => new(
        "Form_Gebaeude_Admin",
        KiDialogTexte.MaskeGebaeudeVerwaltung,
        GebaeudeKatalogFelder(true).ToArray(),
        new[]
        {
            new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
            new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden),
        });
}
