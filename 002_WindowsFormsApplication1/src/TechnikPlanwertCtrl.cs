using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Planwerte der Technik aus den Kennlinien der Projektgeräte, etwa die Heizleistung und der
    /// COP einer Wärmepumpe an ihrem Normpunkt (Luft A2, Sole/Erdreich B0, Wasser W10, je W35).
    /// </summary>
    internal static class TechnikPlanwertCtrl
    {
        /// <summary>Der Vorlauf des Normpunkts in °C.</summary>
        internal const int NORM_VORLAUF = 35;

        /// <summary>
        /// Der Wert einer Wärmepumpe am Normpunkt: Name (etwa "B0/W35"), Heizleistung in kW, COP
        /// und ob zwischen Kennlinienpunkten interpoliert wurde.
        /// </summary>
        internal sealed record Normpunktwert(string Name, double PthermKw, double Cop, bool Interpoliert);

        private const string SQL_KENNDATEN =
            "SELECT \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\" FROM \"Tab_Kenndaten\" WHERE \"ID_WP\" = ?";

        /// <summary>
        /// Der Normpunkt der Projekt-Wärmepumpe <paramref name="idWp"/> (Tab_Kenndaten). Die
        /// Quelle ergibt sich aus dem Typnamen; liegt der Punkt nicht auf einer Messung, wird
        /// linear zwischen den Nachbarpunkten, notfalls zwischen zwei Vorlaufkurven interpoliert.
        /// <c>null</c> für einen unbekannten Typ, ohne Kennlinie oder wenn die Kennlinien den
        /// Punkt nicht überdecken.
        /// </summary>
        internal static Normpunktwert WaermepumpeNormpunkt(int idWp, string typ)
        {
            var np = Normquelle(typ);
            if (idWp <= 0 || np == null || !DataRepository.TabelleVorhanden("Tab_Kenndaten")) return null;
            DataTable dt = DataRepository.GetDataTable(SQL_KENNDATEN, new DbParam("?", idWp));
            if (dt == null || dt.Rows.Count == 0) return null;
            var punkte = new List<(double Vorlauf, double Quelle, double Cop, double Ptherm)>();
            foreach (DataRow r in dt.Rows)
            {
                if (r[0] is DBNull || r[1] is DBNull || r[2] is DBNull || r[3] is DBNull) continue;
                punkte.Add((Convert.ToDouble(r[0], CultureInfo.InvariantCulture), Convert.ToDouble(r[1], CultureInfo.InvariantCulture),
                    Convert.ToDouble(r[2], CultureInfo.InvariantCulture), Convert.ToDouble(r[3], CultureInfo.InvariantCulture)));
            }
            string name = np.Value.Kennung + np.Value.Quelle.ToString(CultureInfo.InvariantCulture)
                + "/W" + NORM_VORLAUF.ToString(CultureInfo.InvariantCulture);
            var wert = Auswerten(punkte, NORM_VORLAUF, np.Value.Quelle);
            return wert == null ? null : new Normpunktwert(name, wert.Value.Ptherm, wert.Value.Cop, wert.Value.Interpoliert);
        }

        /// <summary>Quellkennung und Normtemperatur der Quelle nach dem Typnamen; sonst <c>null</c>.</summary>
        internal static (char Kennung, int Quelle)? Normquelle(string typ)
        {
            string t = (typ ?? "").Trim();
            if (t.StartsWith("Luft", StringComparison.OrdinalIgnoreCase)) return ('A', 2);
            if (t.StartsWith("Sole", StringComparison.OrdinalIgnoreCase) || t.StartsWith("Erd", StringComparison.OrdinalIgnoreCase))
                return ('B', 0);
            if (t.StartsWith("Wasser", StringComparison.OrdinalIgnoreCase)) return ('W', 10);
            return null;
        }

        /// <summary>
        /// Wertet die Kennlinienpunkte am Vorlauf und an der Quelltemperatur aus. Erst wird jede
        /// Vorlaufkurve an der Quelltemperatur gelesen (genau oder zwischen ihren Nachbarn), dann
        /// zwischen den Kurven um den Vorlauf. Nichts wird über die Kurven hinaus fortgesetzt.
        /// </summary>
        internal static (double Cop, double Ptherm, bool Interpoliert)? Auswerten(
            IReadOnlyList<(double Vorlauf, double Quelle, double Cop, double Ptherm)> punkte, double vorlauf, double quelle)
        {
            if (punkte == null || punkte.Count == 0) return null;
            var kurven = new List<(double Vorlauf, double Cop, double Ptherm, bool Interpoliert)>();
            foreach (var kurve in punkte.GroupBy(p => p.Vorlauf).OrderBy(g => g.Key))
            {
                var w = AufKurve(kurve.OrderBy(p => p.Quelle).ToList(), quelle);
                if (w != null) kurven.Add((kurve.Key, w.Value.Cop, w.Value.Ptherm, w.Value.Interpoliert));
            }
            foreach (var k in kurven)
                if (k.Vorlauf == vorlauf) return (k.Cop, k.Ptherm, k.Interpoliert);
            var unten = kurven.Where(k => k.Vorlauf < vorlauf).OrderByDescending(k => k.Vorlauf).FirstOrDefault();
            var oben = kurven.Where(k => k.Vorlauf > vorlauf).OrderBy(k => k.Vorlauf).FirstOrDefault();
            if (unten == default || oben == default) return null;
            double q = (vorlauf - unten.Vorlauf) / (oben.Vorlauf - unten.Vorlauf);
            return (unten.Cop + q * (oben.Cop - unten.Cop), unten.Ptherm + q * (oben.Ptherm - unten.Ptherm), true);
        }

        private static (double Cop, double Ptherm, bool Interpoliert)? AufKurve(
            List<(double Vorlauf, double Quelle, double Cop, double Ptherm)> kurve, double quelle)
        {
            foreach (var p in kurve)
                if (p.Quelle == quelle) return (p.Cop, p.Ptherm, false);
            for (int i = 0; i + 1 < kurve.Count; i++)
            {
                var a = kurve[i];
                var b = kurve[i + 1];
                if (a.Quelle < quelle && quelle < b.Quelle)
                {
                    double q = (quelle - a.Quelle) / (b.Quelle - a.Quelle);
                    return (a.Cop + q * (b.Cop - a.Cop), a.Ptherm + q * (b.Ptherm - a.Ptherm), true);
                }
            }
            return null;
        }
    }
}
