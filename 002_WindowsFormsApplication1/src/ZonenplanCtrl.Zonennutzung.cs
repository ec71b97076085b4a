using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1;

public static partial class ZonenplanCtrl
{
    /// <summary>
    /// Die Nutzung der Zone aus ihren Konditionierungskalendern (die Nutzung, mit der
    /// <see cref="NutzungUebernehmen"/> sie anlegt): die erste nicht leere nach Kalender-ID;
    /// <c>null</c> ohne solche oder ohne Tabelle.
    /// </summary>
    public static string? Zonennutzung(int idZone)
    {
        if (idZone <= 0 || !DataRepository.TabelleVorhanden("Tab_Konditionierungskalender")) return null;
        DataTable t = DataRepository.GetDataTable(
            "SELECT \"Nutzung\" FROM \"Tab_Konditionierungskalender\" WHERE \"ID_Zone\" = ? "
            + "AND TRIM(COALESCE(\"Nutzung\", '')) <> '' ORDER BY \"ID\" LIMIT 1",
            new DbParam("@z", idZone));
        return t.Rows.Count == 0 ? null : Convert.ToString(t.Rows[0][0], CultureInfo.InvariantCulture)!.Trim();
    }
}
