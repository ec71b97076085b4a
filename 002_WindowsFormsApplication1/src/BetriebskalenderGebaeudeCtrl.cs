using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
/// <summary>
/// Liest die Gebäudeferien eines Projekts aus der Datenbank und erzeugt daraus die
/// Quellen des Betriebskalenders je Gebäude.
/// </summary>
public static class BetriebskalenderGebaeudeCtrl
{
    /// <summary>
    /// Feiertagskalender der Gebäude eines Projekts. Ein unbekannter Projektschlüssel ergibt
    /// eine leere Liste.
    /// </summary>
    public static List<BetriebskalenderGebaeudequelle> Quellen(int idProjekt)
    {
        var quellen = new List<BetriebskalenderGebaeudequelle>();
        // Keys of zero or less and a missing table give the same empty list as an unknown project.
        if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Gebaeude"))
            return quellen;

        // Sorting by name and then ID gives a stable order even when names repeat.
        DataTable tabelle = DataRepository.GetDataTable(
            "SELECT * FROM Tab_Gebaeude WHERE ID_Projekt = ? ORDER BY Gebaeudename, ID",
            new DbParam[] { new DbParam("?", idProjekt) });
        if (tabelle == null)
            return quellen;

        // Older tables without the Feiertagsland column give every building a null holiday region.
        bool mitLand = tabelle.Columns.Contains("Feiertagsland");
        foreach (DataRow zeile in tabelle.Rows)
        {
            int idGebaeude = Convert.ToInt32(zeile["ID"], CultureInfo.InvariantCulture);
            Gebaeudeferienstand stand = Gebaeudeferien.AusZeile(tabelle, zeile, idGebaeude);
            quellen.Add(new BetriebskalenderGebaeudequelle(
                idGebaeude,
                stand.Name ?? "",
                mitLand ? Land(zeile["Feiertagsland"]) : null,
                stand.WirksameZeitraeume()));
        }
        return quellen;
    }

    /// <summary>Feiertagsland nur, wenn die Spalte existiert und einen bekannten Wert trägt.</summary>
    private static string Land(object wert)
    {
        if (wert == null || wert == DBNull.Value)
            return null;
        string land = Convert.ToString(wert, CultureInfo.InvariantCulture)?.Trim();
        // Values outside the known region list give null, the same as an empty field.
        if (string.IsNullOrEmpty(land) || !Landesfeiertage.BUNDESLAENDER.Contains(land))
            return null;
        return land;
    }
}
}
