using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Prüft eine Wert-CSV des Jahresspotpreises: je Zeile ein Zeitpunkt (Stundenbeginn) und ein
    /// Preis in ct/kWh, getrennt durch Semikolon, Tabulator oder Komma. Daraus entsteht die
    /// Stundenreihe eines Gemeinjahrs (8760 Werte) mit Mittel, Minimum und Maximum und ein
    /// Protokoll der Auffälligkeiten.
    /// </summary>
    public class SpotpreisImportCtrl
    {
        private const int STUNDEN = 8760;

        /// <summary>Die längste Lücke in Stunden, die aus den Nachbarstunden geschlossen wird.</summary>
        public const int LUECKE_MAX = 3;

        /// <summary>Die geprüfte Stundenreihe in ct/kWh mit ihren Kennzahlen.</summary>
        public sealed record Spotpreisreihe(double[] StundenreiheCtKwh, double MittelCtKwh, double MinCtKwh, double MaxCtKwh);

        /// <summary>Das Ergebnis der Prüfung: Erfolg, das Jahr, die Reihe (nur bei Erfolg) und das Protokoll.</summary>
        public sealed record Pruefung(bool Erfolgreich, int Jahr, Spotpreisreihe Reihe, string Protokoll);

        /// <summary>
        /// Liest und prüft die Datei. Das Jahr ist das der meisten Zeilen; Zeilen eines anderen
        /// Jahres, doppelte Stunden und unlesbare Zeilen werden übergangen und gemeldet. Der
        /// 29. Februar eines Schaltjahres entfällt. Lücken bis <see cref="LUECKE_MAX"/> Stunden
        /// werden linear aus den Nachbarn geschlossen; fehlt mehr, ist die Datei unvollständig.
        /// </summary>
        public Pruefung Pruefe(string pfad)
        {
            var k = CultureInfo.CurrentCulture;
            var protokoll = new List<string>();
            string[] zeilen;
            try { zeilen = File.ReadAllLines(pfad ?? "", Encoding.UTF8); }
            catch (Exception ausnahme) when (ausnahme is IOException || ausnahme is UnauthorizedAccessException || ausnahme is ArgumentException)
            {
                return new Pruefung(false, 0, null, string.Format(k, MyResource.Resource.PREIS_IMPORT_UNLESBAR, 0, ausnahme.Message));
            }

            var werte = new List<(DateTime Zeit, double Preis, int Zeile)>();
            bool kopfGesehen = false;
            for (int i = 0; i < zeilen.Length; i++)
            {
                string z = zeilen[i].Trim();
                if (z.Length == 0 || z.StartsWith("#", StringComparison.Ordinal)) continue;
                string[] f = z.Split(new[] { ';', '\t' });
                if (f.Length < 2) f = z.Split(',');
                if (f.Length >= 2 && Zeitpunkt(f[0], out DateTime zeit) && Preis(f[1], out double preis))
                    werte.Add((zeit, preis, i + 1));
                // The first line that does not parse, before any value, is the header; any other
                // one is reported as unreadable.
                else if (werte.Count == 0 && !kopfGesehen)
                {
                    kopfGesehen = true;
                    protokoll.Add(string.Format(k, MyResource.Resource.PREIS_IMPORT_KOPF, i + 1));
                }
                else protokoll.Add(string.Format(k, MyResource.Resource.PREIS_IMPORT_UNLESBAR, i + 1, z));
            }
            if (werte.Count == 0) return new Pruefung(false, 0, null, MyResource.Resource.PREIS_IMPORT_KEINE_DATEN);

            var jahre = werte.GroupBy(w => w.Zeit.Year).OrderByDescending(g => g.Count()).ThenBy(g => g.Key).ToList();
            int jahr = jahre[0].Key;
            if (jahre.Count > 1)
                protokoll.Add(string.Format(k, MyResource.Resource.PREIS_IMPORT_FREMDES_JAHR, jahre.Skip(1).Sum(g => g.Count()), jahr));
            if (DateTime.IsLeapYear(jahr)) protokoll.Add(string.Format(k, MyResource.Resource.PREIS_IMPORT_SCHALTJAHR, jahr));

            var reihe = new double[STUNDEN];
            var belegt = new bool[STUNDEN];
            foreach (var w in werte.Where(w => w.Zeit.Year == jahr))
            {
                int stunde = Stunde(w.Zeit);
                if (stunde < 0) continue;
                if (belegt[stunde])
                {
                    protokoll.Add(string.Format(k, MyResource.Resource.PREIS_IMPORT_DOPPELSTUNDE, w.Zeile, w.Zeit));
                    continue;
                }
                reihe[stunde] = w.Preis;
                belegt[stunde] = true;
            }
            int negativ = Enumerable.Range(0, STUNDEN).Count(s => belegt[s] && reihe[s] < 0);
            if (negativ > 0) protokoll.Add(string.Format(k, MyResource.Resource.PREIS_IMPORT_NEGATIV, negativ));

            int fehlend = 0;
            foreach (var (anfang, laenge, geschlossen) in Luecken(reihe, belegt))
            {
                if (!geschlossen) fehlend += laenge;
                protokoll.Add(string.Format(k, geschlossen ? MyResource.Resource.PREIS_IMPORT_LUECKE : MyResource.Resource.PREIS_IMPORT_FEHLSTUNDE,
                    Zeit(jahr, anfang), laenge));
            }
            if (fehlend > 0 || !belegt.Any(b => b))
            {
                protokoll.Add(string.Format(k, MyResource.Resource.PREIS_IMPORT_UNVOLLSTAENDIG, fehlend, jahr));
                return new Pruefung(false, jahr, null, string.Join(Environment.NewLine, protokoll));
            }
            protokoll.Add(string.Format(k, MyResource.Resource.PREIS_IMPORT_VOLLSTAENDIG, jahr));
            return new Pruefung(true, jahr, new Spotpreisreihe(reihe, reihe.Average(), reihe.Min(), reihe.Max()),
                string.Join(Environment.NewLine, protokoll));
        }

        /// <summary>
        /// Die Lücken der Reihe (Anfangsstunde, Länge, geschlossen). Lücken bis
        /// <see cref="LUECKE_MAX"/> Stunden werden linear zwischen den Nachbarstunden geschlossen
        /// (am Rand mit dem nächsten Wert); längere bleiben offen, ebenso eine ganz leere Reihe.
        /// </summary>
        internal static List<(int Anfang, int Laenge, bool Geschlossen)> Luecken(double[] reihe, bool[] belegt)
        {
            var luecken = new List<(int, int, bool)>();
            int s = 0;
            while (s < reihe.Length)
            {
                if (belegt[s]) { s++; continue; }
                int anfang = s;
                while (s < reihe.Length && !belegt[s]) s++;
                int laenge = s - anfang;
                if (laenge > LUECKE_MAX || (anfang == 0 && s == reihe.Length))
                {
                    luecken.Add((anfang, laenge, false));
                    continue;
                }
                double links = anfang > 0 ? reihe[anfang - 1] : reihe[s];
                double rechts = s < reihe.Length ? reihe[s] : reihe[anfang - 1];
                for (int i = 0; i < laenge; i++)
                {
                    reihe[anfang + i] = links + (rechts - links) * (i + 1) / (laenge + 1);
                    belegt[anfang + i] = true;
                }
                luecken.Add((anfang, laenge, true));
            }
            return luecken;
        }

        /// <summary>Die Stunde im Gemeinjahr (0 bis 8759); −1 für den 29. Februar.</summary>
        internal static int Stunde(DateTime zeit)
        {
            if (zeit.Month == 2 && zeit.Day == 29) return -1;
            int tag = zeit.DayOfYear - 1;
            if (DateTime.IsLeapYear(zeit.Year) && zeit.Month > 2) tag--;
            return tag * 24 + zeit.Hour;
        }

        private static DateTime Zeit(int jahr, int stunde)
            => new DateTime(DateTime.IsLeapYear(jahr) ? 2001 : jahr, 1, 1).AddHours(stunde);

        private static readonly string[] FORMATE =
        {
            "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ssK",
            "dd.MM.yyyy HH:mm", "dd.MM.yyyy HH:mm:ss", "d.M.yyyy H:mm",
        };

        private static bool Zeitpunkt(string text, out DateTime zeit)
            => DateTime.TryParseExact(text.Trim().Trim('"'), FORMATE, CultureInfo.InvariantCulture,
                DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out zeit);

        /// <summary>Ein Preis mit Punkt oder Komma als Dezimalzeichen.</summary>
        private static bool Preis(string text, out double preis)
            => double.TryParse(text.Trim().Trim('"').Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out preis)
               && !double.IsNaN(preis) && !double.IsInfinity(preis);
    }
}
