using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 349: das Niveau einer Trinkwarmwasser-Zone (<c>Tab_TwwZone.Niveau</c>, 1 niedrig,
/// 2 mittel, 3 hoch), das das Zapfprofil wählt; es bestimmt, welchen Bedarf der Nutzungsart
/// (<c>Bedarf_1…3</c>) die Zone ansetzt. Ohne Wert gilt mittel.
/// </summary>
public static class TwwZoneNiveauSchema
{
    public const int SCHRITT = 349;

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(DataRepository.TAB_TWW_ZONE, "Niveau");

    /// <summary>Legt die Spalte an, wo sie fehlt.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(DataRepository.TAB_TWW_ZONE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + DataRepository.TAB_TWW_ZONE + "\" ADD COLUMN \"Niveau\" INTEGER");
        bericht?.Add(DataRepository.TAB_TWW_ZONE + ".Niveau angelegt");
    }
}
