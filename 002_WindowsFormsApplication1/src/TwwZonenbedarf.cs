using System;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.Classes.Simulation;

namespace WindowsFormsApplication1;

/// <summary>
/// Der Wärmebedarf der Trinkwarmwasser-Zonen (<c>Tab_TwwZone</c>): je Zone der Bedarf ihrer
/// Nutzungsart im Niveau der Zone (<c>Bedarf_1…3</c> in kWh je Einheit und Tag, ohne Niveau mittel)
/// mal Bezugsmenge an jedem Tag des Jahres, je Monat mal dessen Monatsfaktor (ohne Wert 1). Auf die
/// Stunden verteilt wie die Profile der Simulation (<see cref="SimulationControl.Profilverteilen"/>):
/// Monate nach Faktor mal Tagen, in der Woche nach den Wochenfaktoren (Montag zuerst, ohne sie
/// gleich) und im Tag nach dem Tagesgang der Nutzungsart (Werktag Montag–Freitag, Samstag, Sonntag;
/// ohne Anteile gleich). Die Simulation zählt die Zonen eines Projekts, dessen Weg das Zapfprofil
/// ist (<c>Tab_TwwProjekt.Weg</c> GENERATOR).
/// </summary>
internal static class TwwZonenbedarf
{
    private const int STUNDEN = 8760;

    /// <summary>Die Stundenreihe [kWh] einer Zone; null ohne Nutzungsart, Bedarf oder Menge.</summary>
    internal static double[]? Zonenreihe(int idNutzungsart, double bezugsmenge, int niveau)
    {
        if (idNutzungsart <= 0 || !(bezugsmenge > 0) || !DataRepository.TabelleVorhanden("Tab_TwwNutzungsart_STAMM")) return null;
        DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idNutzungsart));
        if (t.Rows.Count == 0) return null;
        DataRow r = t.Rows[0];
        double? Wert(string spalte) => r.Table.Columns.Contains(spalte) && r[spalte] is not DBNull
            ? Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture) : null;
        string N(int i) => i.ToString(CultureInfo.InvariantCulture);
        double tag = (Wert("Bedarf_" + N(niveau is >= 1 and <= 3 ? niveau : 2)) ?? 0) * bezugsmenge;
        if (!(tag > 0)) return null;

        int[] anfang = new int[12], ende = new int[12];
        new Init().Monatswerte_berechnen(anfang, ende);
        double[] monate = Enumerable.Range(0, 12).Select(m => (Wert("Monatsfaktor_" + N(m + 1)) ?? 1.0) * (ende[m] - anfang[m] + 1) / 24.0).ToArray();
        double?[] wochenfaktoren = Enumerable.Range(1, 7).Select(d => Wert("Wochenfaktor_" + N(d))).ToArray();
        double[][]? anteile = r["ID_Tagesgang"] is DBNull ? null
            : ProjektDatenquelle.Tagesgangsatz(Convert.ToInt32(r["ID_Tagesgang"], CultureInfo.InvariantCulture))?.Anteile;
        var woche = new double[168];
        for (int d = 0; d < 7; d++)
        {
            double[]? gang = anteile?.ElementAtOrDefault(d < 5 ? 0 : d - 4);
            double summe = gang?.Sum() ?? 0;
            double faktor = wochenfaktoren.All(w => w is null) ? 1.0 : wochenfaktoren[d] ?? 0;
            for (int h = 0; h < 24; h++) woche[d * 24 + h] = faktor * (summe > 0 ? gang![h] / summe : 1.0 / 24);
        }
        var reihe = new double[STUNDEN];
        SimulationControl.Profilverteilen(tag * monate.Sum(), monate, woche, reihe);
        return reihe;
    }

    /// <summary>Addiert die Zonen des Projekts in <paramref name="reihe"/>, wenn sein Weg das Zapfprofil ist.</summary>
    internal static void Addieren(int idProjekt, double[] reihe)
    {
        if (!DataRepository.TabelleVorhanden(DataRepository.TAB_TWW_ZONE) || !DataRepository.TabelleVorhanden("Tab_TwwProjekt")) return;
        object weg = DataRepository.ExecuteScalar("SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt));
        if (!string.Equals(Convert.ToString(weg, CultureInfo.InvariantCulture), "GENERATOR", StringComparison.OrdinalIgnoreCase)) return;
        foreach (DataRow z in DataRepository.GetDataTable("SELECT \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\" FROM \"" + DataRepository.TAB_TWW_ZONE
                     + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("?", idProjekt)).Rows)
        {
            if (z[0] is DBNull || z[1] is DBNull) continue;
            double[]? werte = Zonenreihe(Convert.ToInt32(z[0], CultureInfo.InvariantCulture), Convert.ToDouble(z[1], CultureInfo.InvariantCulture),
                z[2] is DBNull ? 2 : Convert.ToInt32(z[2], CultureInfo.InvariantCulture));
            if (werte == null) continue;
            for (int h = 0; h < reihe.Length && h < werte.Length; h++) reihe[h] += werte[h];
        }
    }
}
