using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 330: die Spalte <c>Kunde</c> in <c>Tab_Projekt</c>, die der Projektkopf des
/// Assistenten, „Speichern unter“ und die Projektlisten erfragen und zeigen.
/// </summary>
public static class ProjektKundeSchema
{
    public const int SCHRITT = 330;

    public const string SPALTE = "Kunde";

    /// <summary>Der Schritt steht, wenn <c>Tab_Projekt</c> die Spalte führt.</summary>
    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(ProjektCtrl.TABLE, SPALTE);

    /// <summary>Legt die Spalte an, wo sie fehlt.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(ProjektCtrl.TABLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Projekt\" ADD COLUMN \"Kunde\" TEXT");
        bericht.Add(ProjektCtrl.TABLE + "." + SPALTE + " angelegt");
    }
}
