using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 487: eine Datenbank ohne die ausgelieferte Kategorie DIN/TS 18599-10 (<c>Art</c> DIN_V_18599_10,
/// <c>ReadOnly</c> 1) bekommt sie mit den Profilen der Saat (<see cref="RaumnutzungDinSaat"/>, Nummer und Bezeichner);
/// Werte, Beschreibungen und Kategorietexte saeet danach Schritt 231 (<see cref="RaumnutzungDinWerteSchema"/>).
/// </summary>
public static class RaumnutzungDinKatalogSchema
{
    public const int SCHRITT = 487;

    private const string ART = "DIN_V_18599_10";

    public static bool Vollstaendig() => DataRepository.TabelleVorhanden("Tab_Raumnutzungskatalog")
        && Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Raumnutzungskatalog\" WHERE \"Art\" = ? AND \"ReadOnly\" = 1",
            new DbParam("@a", ART)), CultureInfo.InvariantCulture) > 0;

    /// <summary>Legt die Kategorie mit ihren Profilen an und saeet ihre Werte.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (Vollstaendig() || !RaumnutzungDinWerteSchema.Lesbar()) return;
        using (var v = DataRepository.Vorgang())
        {
            long id = v.EinfuegenUndId("INSERT INTO \"Tab_Raumnutzungskatalog\" (\"Bezeichner\", \"Art\", \"ReadOnly\") VALUES (?, ?, 1)",
                new DbParam("@b", "DIN/TS 18599-10"), new DbParam("@a", ART));
            foreach (var p in RaumnutzungDinSaat.Profile)
                v.Ausfuehren("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID_Katalog\", \"Nummer\", \"Bezeichner\", \"ReadOnly\") VALUES (?, ?, ?, 1)",
                    new DbParam("@k", id), new DbParam("@n", (object)p.Nummer ?? DBNull.Value), new DbParam("@b", p.Bezeichner));
            v.Commit();
        }
        bericht?.Add("Tab_Raumnutzungskatalog: Kategorie DIN/TS 18599-10 mit " + RaumnutzungDinSaat.ANZAHL + " Profilen angelegt");
        RaumnutzungDinWerteSchema.Ausfuehren(bericht);
    }
}
