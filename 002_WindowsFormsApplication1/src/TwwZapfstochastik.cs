using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Das stochastische Zapfprofil einer Trinkwarmwasser-Zone: die Tagesmenge der deterministischen
/// Stundenreihe (<see cref="TwwZonenbedarf.Zonenreihe"/>) wird in einzelne Zapfungen nach den
/// Zapfkategorien der Nutzungsart (<c>Tab_TwwZapfkategorie_STAMM</c>) zerlegt. Je Kategorie ist die
/// Zahl der Zapfungen eines Tages Poisson-verteilt mit dem Mittel Anteil · Tagesmenge / Zapfenergie,
/// die Zapfenergie Volumenstrom · Dauer · c_w · (Zapf- − Kaltwassertemperatur). Der Volumenstrom
/// einer Zapfung streut normalverteilt um den Katalogwert (Streuung, nicht unter null, höchstens die
/// Kappung); ihre Stunde folgt dem Tagesgang des Tages, ihre Minute ist gleichverteilt. Der Zufall
/// kommt aus einem <see cref="Random"/> mit festem Startwert (Seed), so dass derselbe Seed dieselben
/// Realisierungen gibt.
/// </summary>
internal static class TwwZapfstochastik
{
    /// <summary>Der Startwert, wenn die Eingabe keinen nennt.</summary>
    internal const int SEED_VORGABE = 1;
    /// <summary>Die Jahre der stochastischen Jahresreihe ohne eigene Angabe.</summary>
    internal const int JAHRE_VORGABE = 10;
    internal const int REALISIERUNGEN_MINDESTENS = 1, REALISIERUNGEN_HOECHSTENS = 1000;
    /// <summary>Spezifische Wärme des Wassers in kWh/(l·K).</summary>
    internal const double CW_KWH_JE_LITER_K = TrinkwasserspeicherFestwerte.CW_WH_JE_LITER_K / 1000.0;

    /// <summary>Eine Zapfkategorie: Volumenstrom [l/min], Dauer [min], Anteil an der Tagesmenge, Streuung und Kappung des Volumenstroms [l/min] (Kappung 0 = keine).</summary>
    internal sealed record Kategorie(double VolumenstromLJeMin, double DauerMin, double Anteil, double StreuungLJeMin, double KappungLJeMin);

    /// <summary>Die Zapfart einer Zone: ihre Kategorien und die Spreizung zwischen Zapf- und Kaltwassertemperatur [K].</summary>
    internal sealed record Zapfart(IReadOnlyList<Kategorie> Kategorien, double SpreizungK);

    /// <summary>
    /// Die Zapfart einer Nutzungsart: ihre Kategorien mit Volumenstrom, Dauer und Anteil über null und die
    /// Spreizung aus Zapftemperatur (der Zone, sonst <c>Bezug_Zapftemperatur</c>) und Kaltwasser (der Zone,
    /// sonst <c>Kaltwasser</c> der Nutzungsart). Null ohne Kategorie oder ohne positive Spreizung.
    /// </summary>
    internal static Zapfart? ZapfartLesen(int idNutzungsart, double? zapftemperaturC, double? kaltwasserC)
    {
        if (idNutzungsart <= 0 || !DataRepository.TabelleVorhanden(TwwZapfkategorieSchema.TABELLE)
            || !DataRepository.SpalteVorhanden(TwwZapfkategorieSchema.TABELLE, "ID_Nutzungsart")) return null;
        DataTable art = DataRepository.GetDataTable("SELECT \"Bezug_Zapftemperatur\", \"Kaltwasser\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = ?",
            new DbParam("?", idNutzungsart));
        if (art.Rows.Count == 0) return null;
        double? zapf = zapftemperaturC ?? Zahl(art.Rows[0][0]);
        double? kalt = kaltwasserC ?? Zahl(art.Rows[0][1]);
        if (zapf is not double z || kalt is not double k || !(z - k > 0)) return null;
        var kategorien = new List<Kategorie>();
        foreach (DataRow r in DataRepository.GetDataTable("SELECT \"Volumenstrom\", \"Dauer\", \"Anteil\", \"Streuung\", \"Kappung\" FROM \""
                     + TwwZapfkategorieSchema.TABELLE + "\" WHERE \"ID_Nutzungsart\" = ? ORDER BY \"Reihenfolge\", \"ID\"", new DbParam("?", idNutzungsart)).Rows)
            if (Zahl(r[0]) is > 0 and var v && Zahl(r[1]) is > 0 and var d && Zahl(r[2]) is > 0 and var a)
                kategorien.Add(new Kategorie(v, d, a, Math.Max(0, Zahl(r[3]) ?? 0), Math.Max(0, Zahl(r[4]) ?? 0)));
        return kategorien.Count == 0 ? null : new Zapfart(kategorien, z - k);
    }

    private static double? Zahl(object wert) => wert is null or DBNull ? null : Convert.ToDouble(wert, CultureInfo.InvariantCulture);

    /// <summary>Die mittlere Energie einer Zapfung der Kategorie [kWh].</summary>
    internal static double Zapfenergie(Kategorie k, double spreizungK) => k.VolumenstromLJeMin * k.DauerMin * CW_KWH_JE_LITER_K * spreizungK;

    /// <summary>
    /// Zieht die Zapfungen eines Tages: <paramref name="tag"/> sind die 24 deterministischen Stundenwerte
    /// [kWh], in <paramref name="stunden"/> (24) kommt die gezogene Energie je Stunde [kWh] hinzu, in
    /// <paramref name="minutenKw"/> (1440, optional) die Leistung je Minute [kW]. Eine Zapfung über
    /// Mitternacht setzt sich am Anfang desselben Tages fort.
    /// </summary>
    internal static void Tag(ReadOnlySpan<double> tag, Zapfart art, Random zufall, Span<double> stunden, double[]? minutenKw)
    {
        double menge = 0;
        for (int h = 0; h < 24; h++) menge += Math.Max(0, tag[h]);
        if (!(menge > 0)) return;
        double anteile = art.Kategorien.Sum(k => k.Anteil);
        foreach (Kategorie k in art.Kategorien)
        {
            int zahl = Poisson(k.Anteil / anteile * menge / Zapfenergie(k, art.SpreizungK), zufall);
            for (int i = 0; i < zahl; i++)
            {
                // Die Stunde nach dem Tagesgang: die erste, deren Summenanteil den Zufallswert erreicht.
                double ziel = zufall.NextDouble() * menge, summe = 0;
                int stunde = 23;
                for (int h = 0; h < 24; h++)
                {
                    summe += Math.Max(0, tag[h]);
                    if (summe >= ziel && tag[h] > 0) { stunde = h; break; }
                }
                double fluss = k.VolumenstromLJeMin + k.StreuungLJeMin * Gauss(zufall);
                fluss = Math.Max(0, k.KappungLJeMin > 0 ? Math.Min(fluss, k.KappungLJeMin) : fluss);
                double leistung = fluss * 60 * CW_KWH_JE_LITER_K * art.SpreizungK;
                stunden[stunde] += leistung * k.DauerMin / 60;
                if (minutenKw == null) continue;
                int beginn = stunde * 60 + zufall.Next(60);
                for (int m = 0; m < k.DauerMin; m++)
                    minutenKw[(beginn + m) % 1440] += leistung * Math.Min(1, k.DauerMin - m);
            }
        }
    }

    /// <summary>Eine Jahresrealisierung [kWh je Stunde] aus der deterministischen Stundenreihe, Tag für Tag.</summary>
    internal static double[] Jahr(double[] deterministisch, Zapfart art, Random zufall)
    {
        var jahr = new double[deterministisch.Length];
        for (int t = 0; t + 24 <= deterministisch.Length; t += 24)
            Tag(deterministisch.AsSpan(t, 24), art, zufall, jahr.AsSpan(t, 24), null);
        return jahr;
    }

    /// <summary>Poisson-verteilte Zahl: bis zum Mittel 30 nach Knuth, darüber die Normalnäherung.</summary>
    internal static int Poisson(double mittel, Random zufall)
    {
        if (!(mittel > 0)) return 0;
        if (mittel > 30) return Math.Max(0, (int)Math.Round(mittel + Math.Sqrt(mittel) * Gauss(zufall)));
        double grenze = Math.Exp(-mittel), p = 1;
        int n = -1;
        do { n++; p *= zufall.NextDouble(); } while (p > grenze);
        return n;
    }

    /// <summary>Standardnormalverteilte Zahl (Box-Muller).</summary>
    internal static double Gauss(Random zufall) =>
        Math.Sqrt(-2 * Math.Log(1 - zufall.NextDouble())) * Math.Cos(2 * Math.PI * zufall.NextDouble());

    /// <summary>Das Perzentil <paramref name="p"/> (Prozent) einer Wertemenge nach dem nächsten Rang.</summary>
    internal static double Perzentil(IReadOnlyList<double> werte, double p)
    {
        if (werte.Count == 0) return double.NaN;
        var sortiert = werte.OrderBy(w => w).ToList();
        int rang = (int)Math.Ceiling(p / 100.0 * sortiert.Count);
        return sortiert[Math.Clamp(rang - 1, 0, sortiert.Count - 1)];
    }
}
