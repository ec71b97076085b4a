using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Klima-Export als CSV (eine Zeile je Stunde des Gemeinjahres, ein Kommentarkopf mit der
    /// Herkunft, wie ihn <see cref="KlimaExportLeser"/> wieder liest) und die geteilten Bausteine der
    /// Klima- und Zeitreihen-CSV: die Verschiebung einer Stundenreihe zwischen den Zeitbezügen und das
    /// Datum eines Jahrestags im Gemeinjahr.
    /// </summary>
    public static class KlimaCsv
    {
        private const int STUNDEN = 8760;
        private const string NL = "\r\n";
        /// <summary>Das Jahr in Datumsangaben; ein Gemeinjahr.</summary>
        private const int JAHR = 2025;

        /// <summary>Die Spalten des Exports: die gewählten Größen, die die Region hergibt, in der Reihenfolge der Größen.</summary>
        public static IReadOnlyList<KlimaExportGroesse> Spalten(KlimaExportDaten daten, KlimaExportOptionen optionen)
            => daten == null || optionen == null
                ? Array.Empty<KlimaExportGroesse>()
                : KlimaExportOptionen.Groessen.Where(g => optionen.Parameter.Contains(g.Schluessel)
                    && daten.Sperrgrund(g).Length == 0).ToList();

        /// <summary>Die Region als CSV-Text.</summary>
        public static string Text(KlimaExportDaten daten, KlimaExportOptionen optionen)
            => Schreiben(daten, optionen, int.MaxValue);

        /// <summary>Die ersten <paramref name="zeilen"/> nichtleeren Zeilen des Textes.</summary>
        public static string Vorschau(KlimaExportDaten daten, KlimaExportOptionen optionen, int zeilen)
        {
            string text = Schreiben(daten, optionen, Math.Max(zeilen, 1));
            return string.Join(NL, text.Split(NL).Where(t => t.Length > 0).Take(zeilen));
        }

        /// <summary>Der vorbesetzte Dateiname: der Dateistamm der Region und das heutige Datum.</summary>
        public static string Dateiname(KlimaExportDaten daten)
            => string.Format(CultureInfo.InvariantCulture, MyResource.Resource.KEXP_DATEI,
                ZeitreihenCsv.Dateistamm(daten?.Name), DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

        private static string Schreiben(KlimaExportDaten daten, KlimaExportOptionen o, int zeilen)
        {
            ArgumentNullException.ThrowIfNull(daten);
            ArgumentNullException.ThrowIfNull(o);
            // Contradictory options and an empty selection are refused before anything is written.
            if (o.Widerspruechlich) throw new ArgumentException(MyResource.Resource.KEXP_DZ_KONFLIKT, nameof(o));
            var spalten = Spalten(daten, o);
            if (spalten.Count == 0) throw new ArgumentException(MyResource.Resource.KEXP_KEINE_PARAMETER, nameof(o));

            string tz = o.TrennzeichenText;
            var sb = new StringBuilder(1024);
            int geschrieben = 0;
            void Zeile(string text) { if (geschrieben < zeilen) { sb.Append(text).Append(NL); geschrieben++; } }

            if (o.Herkunft)
                foreach (string k in Kopf(daten, o)) Zeile("# " + k);

            var zeitkoepfe = Zeitkoepfe(o.Zeitspalte);
            if (o.Kopfart != KlimaKopfart.Ohne)
            {
                var namen = new List<string>(zeitkoepfe);
                var einheiten = zeitkoepfe.Select(_ => "").ToList();
                foreach (var g in spalten)
                {
                    string name = ZeitreihenCsv.Entschaerft(g.Name(), tz);
                    if (o.Kopfart == KlimaKopfart.MitnamenUndEinheit)
                        namen.Add(g.Einheit.Length > 0 ? name + " [" + ZeitreihenCsv.Entschaerft(g.Einheit, tz) + "]" : name);
                    else { namen.Add(name); einheiten.Add(ZeitreihenCsv.Entschaerft(g.Einheit, tz)); }
                }
                Zeile(string.Join(tz, namen));
                if (o.Kopfart == KlimaKopfart.MitEinheitenzeile) Zeile(string.Join(tz, einheiten));
            }
            if (geschrieben >= zeilen) return sb.ToString();

            var werte = spalten.Select(g => Reihe(daten, g, o.Zeitbezug)).ToList();
            var zelle = new List<string>();
            for (int i = 0; i < STUNDEN && geschrieben < zeilen; i++)
            {
                zelle.Clear();
                zelle.AddRange(Zeitzellen(o, i));
                // Non-finite values leave the cell empty, so the column count stays fixed.
                foreach (var w in werte) zelle.Add(double.IsFinite(w[i]) ? w[i].ToString("0.0##", o.Zahlkultur) : "");
                Zeile(string.Join(tz, zelle));
            }
            return sb.ToString();
        }

        /// <summary>Der Kommentarkopf: Kennzeile, Region, Quelle, Ausführung, Koordinaten, Höhe, Bezugspunkt, Zeitbezug, Lizenz, Sommerklima.</summary>
        private static IEnumerable<string> Kopf(KlimaExportDaten d, KlimaExportOptionen o)
        {
            var inv = CultureInfo.InvariantCulture;
            yield return MyResource.Resource.KEXP_KOPF_EXPORT;
            if (d.Name.Length > 0) yield return MyResource.Resource.KEXP_KOPF_REGION + ": " + d.Name;
            string quelle = string.Join(" ", new[] { d.Quelle, d.Szenario,
                d.Bezugsjahr?.ToString(inv) ?? "" }.Where(t => !string.IsNullOrWhiteSpace(t)));
            if (quelle.Length > 0) yield return MyResource.Resource.KEXP_KOPF_QUELLE + ": " + quelle;
            if (d.Ausfuehrung.Length > 0) yield return MyResource.Resource.KEXP_KOPF_AUSFUEHRUNG + ": " + d.Ausfuehrung;
            if (d.Latitude.HasValue && d.Longitude.HasValue)
                yield return MyResource.Resource.KEXP_KOPF_KOORDINATEN + ": " + Paar(d.Latitude.Value, d.Longitude.Value);
            if (d.StandortHoeheM.HasValue)
                yield return MyResource.Resource.KEXP_KOPF_HOEHE + ": " + d.StandortHoeheM.Value.ToString(inv) + " m";
            if (d.BezugspunktName.Length > 0)
            {
                string ort = d.BezugspunktLatitude.HasValue && d.BezugspunktLongitude.HasValue
                    ? " (" + Paar(d.BezugspunktLatitude.Value, d.BezugspunktLongitude.Value)
                      + (d.BezugspunktHoeheM.HasValue ? "; " + d.BezugspunktHoeheM.Value.ToString(inv) + " m" : "") + ")"
                    : "";
                yield return MyResource.Resource.KEXP_KOPF_BEZUGSPUNKT + ": " + d.BezugspunktName + ort;
            }
            yield return MyResource.Resource.KEXP_KOPF_ZEITBEZUG + ": "
                + (o.Zeitbezug == KlimaZeitbezug.Utc ? MyResource.Resource.KEXP_ZB_UTC : MyResource.Resource.KEXP_ZB_MEZ);
            // PVGIS data carry the PVGIS licence, the test reference years that of the DWD.
            string q = d.Quelle.ToUpperInvariant();
            if (q == "PVGIS") yield return MyResource.Resource.KEXP_KOPF_LIZENZ + ": " + MyResource.Resource.KEXP_LIZENZ_PVGIS;
            else if (q.StartsWith("TRY", StringComparison.Ordinal))
                yield return MyResource.Resource.KEXP_KOPF_LIZENZ + ": " + MyResource.Resource.KEXP_LIZENZ_DWD;
            if (d.Sommerklimaregion.Length > 0)
                yield return MyResource.Resource.KEXP_KOPF_SOMMERKLIMA + ": " + d.Sommerklimaregion
                    + (d.SommerklimaregionHerkunft.Length > 0 ? " (" + d.SommerklimaregionHerkunft + ")" : "");
        }

        private static string Paar(double breite, double laenge)
            => breite.ToString(CultureInfo.InvariantCulture) + "/" + laenge.ToString(CultureInfo.InvariantCulture);

        private static List<string> Zeitkoepfe(KlimaZeitspalte z) => z switch
        {
            KlimaZeitspalte.Stunde => new List<string> { MyResource.Resource.KEXP_SP_STUNDE },
            KlimaZeitspalte.DatumUhrzeit => new List<string> { MyResource.Resource.KEXP_SP_DATUM },
            KlimaZeitspalte.StundeUndDatum => new List<string> { MyResource.Resource.KEXP_SP_STUNDE, MyResource.Resource.KEXP_SP_DATUM },
            KlimaZeitspalte.Iso => new List<string> { MyResource.Resource.KEXP_SP_ISO },
            _ => new List<string>(),
        };

        private static IEnumerable<string> Zeitzellen(KlimaExportOptionen o, int stunde)
        {
            var z = o.Zeitspalte;
            var (monat, tag) = Datum(stunde / 24);
            var k = CultureInfo.InvariantCulture;
            if (z == KlimaZeitspalte.Stunde || z == KlimaZeitspalte.StundeUndDatum)
                yield return (stunde + 1).ToString(k);
            if (z == KlimaZeitspalte.DatumUhrzeit || z == KlimaZeitspalte.StundeUndDatum)
                yield return string.Format(k, "{0:00}.{1:00}. {2:00}:00", tag, monat, stunde % 24);
            if (z == KlimaZeitspalte.Iso)
                yield return string.Format(k, "{0:0000}-{1:00}-{2:00}T{3:00}:00{4}", JAHR, monat, tag, stunde % 24,
                    o.Zeitbezug == KlimaZeitbezug.Utc ? "Z" : "+01:00");
        }

        /// <summary>
        /// Die Stundenreihe einer Größe im gewählten Zeitbezug. Die Rechenwerte liegen auf der Stundenachse
        /// des Programms (UTC; dorthin legt sie <see cref="KlimaExportLeser"/>), die Rohwerte im Zeitbezug der
        /// Region; gerechnete Größen entstehen stundenweise aus ihren Quellen.
        /// </summary>
        internal static double[] Reihe(KlimaExportDaten d, KlimaExportGroesse g, KlimaZeitbezug ziel)
        {
            double[] stunden;
            var herkunft = KlimaZeitbezug.Utc;
            if (g.Gruppe == KlimaGroessengruppe.Rohwerte)
            {
                stunden = Gemeinjahr(d.Rohwerte.TryGetValue(g.Spalte, out var roh) ? roh : null);
                if (!string.Equals(d.RohZeitbezug, "UTC", StringComparison.OrdinalIgnoreCase)) herkunft = KlimaZeitbezug.Mez;
            }
            else if (g.Gerechnet)
            {
                var a = Gemeinjahr(d.Rechenwerte.TryGetValue(g.Quellen[0], out var q0) ? q0 : null);
                var b = Gemeinjahr(d.Rechenwerte.TryGetValue(g.Quellen[1], out var q1) ? q1 : null);
                stunden = new double[STUNDEN];
                for (int i = 0; i < STUNDEN; i++)
                    stunden[i] = g.Schluessel switch
                    {
                        "ABG_TAUPUNKT" => Taupunkt(a[i], b[i]),
                        "ABG_WASSERDAMPF" => Wasserdampfgehalt(a[i], b[i]),
                        _ => Math.Max(0, a[i] - b[i]),
                    };
            }
            else stunden = Gemeinjahr(d.Rechenwerte.TryGetValue(g.Spalte, out var w) ? w : null);
            return Verschieben(stunden, herkunft, ziel);
        }

        /// <summary>Taupunkt in °C nach Magnus (a = 17,62, b = 243,12 °C) aus Temperatur und relativer Feuchte in %; NaN ohne Feuchte.</summary>
        internal static double Taupunkt(double temperatur, double feuchteProzent)
        {
            if (!(feuchteProzent > 0)) return double.NaN;
            double gamma = Math.Log(feuchteProzent / 100.0) + 17.62 * temperatur / (243.12 + temperatur);
            return 243.12 * gamma / (17.62 - gamma);
        }

        /// <summary>Wasserdampfgehalt in g/kg trockener Luft bei Normdruck (1013,25 hPa) aus Temperatur und relativer Feuchte in %.</summary>
        internal static double Wasserdampfgehalt(double temperatur, double feuchteProzent)
        {
            if (double.IsNaN(temperatur) || double.IsNaN(feuchteProzent)) return double.NaN;
            double saettigung = 611.2 * Math.Exp(17.62 * temperatur / (243.12 + temperatur));
            double partial = feuchteProzent / 100.0 * saettigung;
            return 622.0 * partial / (101325.0 - partial);
        }

        /// <summary>Die Werte auf genau 8760 Stunden gebracht: fehlende mit NaN aufgefüllt, überzählige abgeschnitten.</summary>
        private static double[] Gemeinjahr(double[] werte)
        {
            var erg = new double[STUNDEN];
            for (int i = 0; i < STUNDEN; i++) erg[i] = werte != null && i < werte.Length ? werte[i] : double.NaN;
            return erg;
        }
        private static readonly int[] TAGE_MONAT = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>
        /// Die Stundenreihe vom Zeitbezug <paramref name="von"/> in den Zeitbezug
        /// <paramref name="nach"/>: MEZ liegt eine Stunde vor UTC, also ist UTC-Stunde i die
        /// MEZ-Stunde i+1. Die Reihe läuft über das Jahresende um; gleicher Zeitbezug gibt eine Kopie.
        /// </summary>
        public static double[] Verschieben(double[] reihe, KlimaZeitbezug von, KlimaZeitbezug nach)
        {
            int n = reihe.Length;
            var erg = new double[n];
            if (n == 0) return erg;
            // Mez, Meez and Beginn share one value, so only the Utc side decides the shift.
            int versatz = von == nach ? 0 : nach == KlimaZeitbezug.Utc ? 1 : -1;
            for (int i = 0; i < n; i++) erg[i] = reihe[((i + versatz) % n + n) % n];
            return erg;
        }

        /// <summary>
        /// Monat und Tag im Monat (beide 1-basiert) des 0-basierten Jahrestags im Gemeinjahr; Tage
        /// jenseits des Jahres gehen ans Jahresende bzw. den Jahresanfang.
        /// </summary>
        public static (int Monat, int Tag) Datum(int jahrestag)
        {
            int rest = System.Math.Clamp(jahrestag, 0, 364);
            int monat = 0;
            while (rest >= TAGE_MONAT[monat]) rest -= TAGE_MONAT[monat++];
            return (monat + 1, rest + 1);
        }
    }
}
