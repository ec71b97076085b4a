using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wärmepumpe der Simulation: ihre Kennlinien aus <c>Tab_Kenndaten</c> (je Vorlauf eine
    /// Kurve Quellentemperatur → COP und Heizleistung) und deren Auswertung an einer
    /// Quellentemperatur – auf einer Kurve oder zwischen zwei Vorlaufkurven gemischt.
    /// </summary>
    public class SimulationWaermepumpe
    {
        /// <summary>Ein Stützpunkt einer Kennlinie.</summary>
        public sealed class _Punkt
        {
            /// <summary>Quellentemperatur [°C].</summary>
            public double Temperatur;
            public double Cop;
            /// <summary>Heizleistung [kW].</summary>
            public double Ptherm;
        }

        /// <summary>Eine Kennlinie bei einem Vorlauf; die ersten <see cref="anz"/> Punkte gelten,
        /// nach der Quellentemperatur aufsteigend.</summary>
        public sealed class _Kenndaten
        {
            /// <summary>Vorlauf [°C] der Kurve.</summary>
            public double Vorlauf;
            public int anz;
            public _Punkt[] dat = Array.Empty<_Punkt>();
        }

        /// <summary>Antwort der Kennlinienwahl.</summary>
        public enum WaehlAbruf
        {
            /// <summary>Eine Kurve oder ein Kurvenpaar deckt den Vorlauf.</summary>
            Geboten,
            /// <summary>Keine Kennlinien vorhanden.</summary>
            Leer,
            /// <summary>Der Vorlauf liegt über den Kurven und Extrapolation ist nicht erlaubt.</summary>
            Ausserhalb,
        }

        /// <summary>Die Kennlinien einer Wärmepumpe, nach dem Vorlauf aufsteigend.</summary>
        public sealed class Kennlinienwahl
        {
            public _Kenndaten[] Kurven = Array.Empty<_Kenndaten>();

            /// <summary>
            /// Wählt für einen Vorlauf die Kurve <paramref name="iA"/> (gleicher Vorlauf, unter der
            /// untersten Kurve diese, bzw. beim Extrapolieren die nächste Randkurve; dann ist
            /// <paramref name="iB"/> −1) oder das
            /// Kurvenpaar <paramref name="iB"/>/<paramref name="iB"/>+1 mit dem Anteil
            /// <paramref name="q"/> der oberen Kurve.
            /// </summary>
            public WaehlAbruf Abfragen(double vorlauf, bool extrapolieren, out int iA, out int iB, out double q)
            {
                iA = -1;
                iB = -1;
                q = 0;
                if (Kurven == null || Kurven.Length == 0)
                    return WaehlAbruf.Leer;
                for (int i = 0; i < Kurven.Length; i++)
                {
                    if (Math.Abs(Kurven[i].Vorlauf - vorlauf) < 1e-9)
                    {
                        iA = i;
                        return WaehlAbruf.Geboten;
                    }
                }
                for (int i = 0; i + 1 < Kurven.Length; i++)
                {
                    double v0 = Kurven[i].Vorlauf, v1 = Kurven[i + 1].Vorlauf;
                    if (vorlauf > v0 && vorlauf < v1)
                    {
                        iB = i;
                        q = (vorlauf - v0) / (v1 - v0);
                        return WaehlAbruf.Geboten;
                    }
                }
                // Unter der untersten Kurve läuft die Wärmepumpe auf ihr; über der obersten nur beim Extrapolieren.
                if (!extrapolieren && !(vorlauf < Kurven[0].Vorlauf))
                    return WaehlAbruf.Ausserhalb;
                iA = vorlauf < Kurven[0].Vorlauf ? 0 : Kurven.Length - 1;
                return WaehlAbruf.Geboten;
            }
        }

        private const string SQL_KENNDATEN =
            "SELECT \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\" FROM \"Tab_Kenndaten\" WHERE \"ID_WP\" = ? "
            + "ORDER BY \"Vorlauf\", \"Temperatur\"";

        /// <summary>
        /// Lädt die Kennlinien der Projekt-Wärmepumpe <paramref name="idWp"/>, innerhalb eines
        /// laufenden Vorgangs über dessen Verbindung. Leer ohne Wärmepumpe oder Tabelle.
        /// </summary>
        public static Kennlinienwahl KennlinienwahlLaden(int idWp, DbVorgang? vorgang)
        {
            var wahl = new Kennlinienwahl();
            if (idWp <= 0 || !DataRepository.TabelleVorhanden("Tab_Kenndaten"))
                return wahl;
            var p = new DbParam("@wp", idWp);
            DataTable t = vorgang != null ? vorgang.Lese(SQL_KENNDATEN, p) : DataRepository.GetDataTable(SQL_KENNDATEN, p);
            if (t == null)
                return wahl;
            var kurven = new List<_Kenndaten>();
            foreach (var gruppe in t.Rows.Cast<DataRow>().GroupBy(r => Zahl(r["Vorlauf"])))
            {
                if (double.IsNaN(gruppe.Key))
                    continue;
                var punkte = gruppe
                    .Select(r => new _Punkt { Temperatur = Zahl(r["Temperatur"]), Cop = Zahl(r["COP"]), Ptherm = Zahl(r["Ptherm"]) })
                    .Where(pk => !double.IsNaN(pk.Temperatur))
                    .OrderBy(pk => pk.Temperatur)
                    .ToArray();
                if (punkte.Length > 0)
                    kurven.Add(new _Kenndaten { Vorlauf = gruppe.Key, anz = punkte.Length, dat = punkte });
            }
            wahl.Kurven = kurven.OrderBy(k => k.Vorlauf).ToArray();
            return wahl;
        }

        /// <summary>
        /// COP und Heizleistung einer Kurve an der Quellentemperatur, linear zwischen den
        /// Stützpunkten, außerhalb der Randpunkt. Ergebnis: [1, COP, Heizleistung]; [0, NaN, NaN]
        /// ohne Punkte. Mit <paramref name="protokoll"/> wird die Auswertung (für die Stunde
        /// <paramref name="stunde"/>, −1 ohne Stunde) mitgeschrieben.
        /// </summary>
        public double[] berechne_wptherm(double quelle, TextWriter? protokoll, _Kenndaten? k, int stunde)
        {
            if (k == null || k.dat == null || k.anz < 1 || double.IsNaN(quelle))
                return new[] { 0d, double.NaN, double.NaN };
            int n = Math.Min(k.anz, k.dat.Length);
            double cop, p;
            if (quelle <= k.dat[0].Temperatur)
            {
                cop = k.dat[0].Cop;
                p = k.dat[0].Ptherm;
            }
            else if (quelle >= k.dat[n - 1].Temperatur)
            {
                cop = k.dat[n - 1].Cop;
                p = k.dat[n - 1].Ptherm;
            }
            else
            {
                int i = 0;
                while (i + 1 < n && k.dat[i + 1].Temperatur < quelle) i++;
                var a = k.dat[i];
                var b = k.dat[i + 1];
                double t = b.Temperatur > a.Temperatur ? (quelle - a.Temperatur) / (b.Temperatur - a.Temperatur) : 0d;
                cop = a.Cop + (b.Cop - a.Cop) * t;
                p = a.Ptherm + (b.Ptherm - a.Ptherm) * t;
            }
            Protokollieren(protokoll, stunde, quelle, k.Vorlauf.ToString("0.#", CultureInfo.InvariantCulture), cop, p);
            return new[] { 1d, cop, p };
        }

        /// <summary>
        /// Auswertung zwischen zwei Vorlaufkurven: beide an der Quellentemperatur ausgewertet und
        /// mit dem Anteil <paramref name="q"/> der oberen Kurve gemischt. [0, NaN, NaN], wenn eine
        /// der Kurven nichts liefert.
        /// </summary>
        public double[] KennlinieInterpoliertAuswerten(double quelle, TextWriter? protokoll, _Kenndaten a, _Kenndaten b,
            double q, int stunde)
        {
            double[] ua = berechne_wptherm(quelle, null, a, stunde);
            double[] ub = berechne_wptherm(quelle, null, b, stunde);
            if (ua[0] == 0 || ub[0] == 0)
                return new[] { 0d, double.NaN, double.NaN };
            double anteil = Math.Min(1d, Math.Max(0d, q));
            double cop = ua[1] + (ub[1] - ua[1]) * anteil;
            double p = ua[2] + (ub[2] - ua[2]) * anteil;
            Protokollieren(protokoll, stunde, quelle,
                a.Vorlauf.ToString("0.#", CultureInfo.InvariantCulture) + "/" + b.Vorlauf.ToString("0.#", CultureInfo.InvariantCulture)
                + " q=" + anteil.ToString("0.###", CultureInfo.InvariantCulture), cop, p);
            return new[] { 1d, cop, p };
        }

        private static void Protokollieren(TextWriter? protokoll, int stunde, double quelle, string kurve, double cop, double p)
        {
            if (protokoll == null)
                return;
            protokoll.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "{0}Quelle {1:0.##} °C, Vorlauf {2}: COP {3:0.###}, Heizleistung {4:0.###} kW",
                stunde >= 0 ? "h" + stunde.ToString(CultureInfo.InvariantCulture) + " " : "", quelle, kurve, cop, p));
        }

        private static double Zahl(object? o)
        {
            if (o == null || o == DBNull.Value)
                return double.NaN;
            try { return Convert.ToDouble(o, CultureInfo.InvariantCulture); }
            catch (FormatException) { return double.NaN; }
            catch (InvalidCastException) { return double.NaN; }
        }
    }
}
