using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 389: die eigenen Ferien der Trinkwarmwasser-Zonen (<c>Tab_TwwZonenferien</c>, in der
/// Form von <see cref="TwwZonenferienSchema.SQL_CREATE"/>), in die das Brauchwasserblatt die Ferien
/// eines Gebäudes kopiert. Tab_TwwZone bleibt, wie sie ist.
/// </summary>
public static class TwwZonenferienTabelleSchema
{
    public const int SCHRITT = 389;

    public static bool Vollstaendig() =>
        !DataRepository.TabelleVorhanden(DataRepository.TAB_TWW_ZONE) || DataRepository.TabelleVorhanden(TwwZonenferienSchema.TAB_ZONENFERIEN);

    /// <summary>Legt die Tabelle an, wo die Zonen stehen und sie fehlt.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (Vollstaendig()) return;
        DataRepository.ExecuteNonQuery(TwwZonenferienSchema.SQL_CREATE);
        bericht?.Add(TwwZonenferienSchema.TAB_ZONENFERIEN + " angelegt");
    }
}
