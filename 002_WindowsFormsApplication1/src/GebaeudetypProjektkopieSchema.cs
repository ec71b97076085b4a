using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 442: die Spalte <c>Gebaeudetyp</c> auch in der Projektkopie <c>Tab_Gebaeude</c>, damit der
/// Gebäudetyp, den der Gebäudeeditor für die Tagesbilanz wählt, beim Projektgebäude bleibt und
/// <see cref="GebaeudeTagesbilanz"/> seine Kurven findet (im Katalog steht sie seit Schritt 340).
/// </summary>
public static class GebaeudetypProjektkopieSchema
{
    public const int SCHRITT = 442;

    public static bool Vollstaendig() =>
        DataRepository.SpalteVorhanden(GebaeudeStammCtrl.TABLE_PROJ, GebaeudetypSchema.SPALTE_TYP);

    /// <summary>Legt die Spalte an, wo sie fehlt.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE_PROJ) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Gebaeude\" ADD COLUMN \"Gebaeudetyp\" TEXT");
        bericht?.Add(GebaeudeStammCtrl.TABLE_PROJ + "." + GebaeudetypSchema.SPALTE_TYP + " angelegt");
    }
}
