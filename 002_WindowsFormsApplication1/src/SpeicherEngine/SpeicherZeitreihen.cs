using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using WindowsFormsApplication1;

namespace SpeicherEngine
{
    /// <summary>Einheit einer Wertspalte; die Zahlen sind die Auswahlwerte der Dialoge.</summary>
    public enum SpeicherZeitreihenEinheit
    {
        Kw = 0,
        Mw = 1,
        /// <summary>Energie je Intervall; wird mit der Intervalllänge in kW umgerechnet.</summary>
        KwhJeIntervall = 2,
        EuroJeKwh = 3,
        CtJeKwh = 4,
        EuroJeMwh = 5
    }

    /// <summary>Zeichenkodierung einer CSV-Datei.</summary>
    public enum SpeicherZeitreihenEncoding
    {
        Utf8 = 0,
        Windows1252 = 1
    }

    /// <summary>
    /// Format einer CSV-Zeitreihe: Trennzeichen, Zeitangabe (eine Spalte oder Datum und Uhrzeit
    /// getrennt), Wertspalte, Zeitzone, Lage des Zeitstempels im Intervall und Einheit.
    /// Spaltennummern sind 0-basiert; eine negative Zeitstempelspalte heißt: Datum und Uhrzeit
    /// stehen in zwei Spalten.
    /// </summary>
    public sealed class SpeicherZeitreihenOptionen
    {
        public char Trennzeichen { get; set; } = ';';
        public char Dezimaltrenner { get; set; } = ',';
        public SpeicherZeitreihenEncoding Encoding { get; set; } = SpeicherZeitreihenEncoding.Utf8;
        public bool Kopfzeile { get; set; } = true;
        public int ZuUeberspringendeZeilen { get; set; }
        public int ZeitstempelSpalte { get; set; } = 0;
        public string ZeitstempelFormat { get; set; } = "dd.MM.yyyy HH:mm";
        public int DatumSpalte { get; set; } = -1;
        public int UhrzeitSpalte { get; set; } = -1;
        public string DatumFormat { get; set; } = "dd.MM.yyyy";
        public string UhrzeitFormat { get; set; } = "HH:mm";
        public int WertSpalte { get; set; } = 1;
        /// <summary>Zeitzone der Zeitstempel; leer heißt UTC.</summary>
        public string ZeitzoneId { get; set; } = "Europe/Berlin";
        public IntervallKonvention Konvention { get; set; } = IntervallKonvention.Anfang;
        public SpeicherZeitreihenEinheit Einheit { get; set; } = SpeicherZeitreihenEinheit.Kw;
        public SpeicherZeitreihenRolle Rolle { get; set; }
    }

    /// <summary>Die ersten Datenzeilen einer Datei, in Zellen geteilt.</summary>
    public sealed class SpeicherZeitreihenVorschau
    {
        public List<string[]> Zeilen { get; } = new List<string[]>();
        /// <summary>Größte Zellenzahl der Vorschauzeilen.</summary>
        public int Spaltenzahl { get; internal set; }
    }

    /// <summary>Liest Zeitreihen aus CSV-Dateien im Speicher.</summary>
    public static class SpeicherZeitreihenImport
    {
        /// <summary>So viele Zeilen zeigt die Vorschau.</summary>
        public const int Vorschauzeilen = 20;

        public static SpeicherZeitreihenVorschau Vorschau(byte[] inhalt, SpeicherZeitreihenOptionen optionen)
        {
            var vorschau = new SpeicherZeitreihenVorschau();
            foreach (string[] zeile in Datenzeilen(inhalt, optionen).Take(Vorschauzeilen))
            {
                vorschau.Zeilen.Add(zeile);
                vorschau.Spaltenzahl = Math.Max(vorschau.Spaltenzahl, zeile.Length);
            }
            return vorschau;
        }

        /// <summary>
        /// Liest die Wertspalte mit ihren Zeitstempeln. Die Zeitstempel des Ergebnisses sind die
        /// Intervallanfänge in UTC; die Werte sind in kW bzw. €/kWh umgerechnet.
        /// </summary>
        public static SpeicherZeitreihe Lesen(byte[] inhalt, string quelle, SpeicherZeitreihenOptionen optionen)
        {
            var zeiten = new List<DateTimeOffset>();
            var werte = new List<double>();
            TimeZoneInfo zone = Zone(optionen.ZeitzoneId);
            int nummer = optionen.ZuUeberspringendeZeilen + (optionen.Kopfzeile ? 1 : 0);
            foreach (string[] zeile in Datenzeilen(inhalt, optionen))
            {
                nummer++;
                DateTimeOffset zeit = Zeitpunkt(zeile, optionen, zone, zeiten.Count > 0 ? zeiten[^1] : (DateTimeOffset?)null, nummer);
                if (zeiten.Count > 0 && zeit <= zeiten[^1])
                    throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                        "Zeile {0}: Der Zeitstempel ist nicht später als der vorige.", nummer));
                zeiten.Add(zeit);
                werte.Add(Zahl(Zelle(zeile, optionen.WertSpalte, nummer), optionen.Dezimaltrenner, nummer));
            }
            if (werte.Count == 0)
                throw new FormatException("Die Datei enthält keine Datenzeile.");

            TimeSpan intervall = Intervall(zeiten);
            double stunden = intervall.TotalHours;
            var anfaenge = new DateTimeOffset[zeiten.Count];
            var umgerechnet = new double[werte.Count];
            for (int i = 0; i < zeiten.Count; i++)
            {
                // A timestamp at the end of an interval is moved back by one interval, so that every
                // stored stamp is the start of the interval it describes.
                anfaenge[i] = optionen.Konvention == IntervallKonvention.Ende ? zeiten[i] - intervall : zeiten[i];
                umgerechnet[i] = Umrechnen(werte[i], optionen.Einheit, stunden);
            }
            return new SpeicherZeitreihe
            {
                Rolle = optionen.Rolle,
                QuelleName = quelle ?? "",
                ZeitstempelUtc = anfaenge,
                Werte = umgerechnet
            };
        }

        /// <summary>
        /// Das Zeitraster: der Abstand der Zeitstempel. Alle Abstände müssen gleich sein, sonst ist
        /// die Reihe nicht auf ein festes Raster zu legen. Ein einzelner Wert gilt als Stundenwert.
        /// </summary>
        internal static TimeSpan Intervall(IReadOnlyList<DateTimeOffset> zeiten)
        {
            if (zeiten.Count < 2) return TimeSpan.FromHours(1);
            TimeSpan schritt = zeiten[1] - zeiten[0];
            for (int i = 2; i < zeiten.Count; i++)
                if (zeiten[i] - zeiten[i - 1] != schritt)
                    throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                        "Das Zeitraster ist ungleichmäßig: {0} statt {1} Minuten nach {2:u}.",
                        (zeiten[i] - zeiten[i - 1]).TotalMinutes, schritt.TotalMinutes, zeiten[i - 1]));
            return schritt;
        }

        /// <summary>Rechnet einen Wert in kW (Leistungen) bzw. €/kWh (Preise) um.</summary>
        internal static double Umrechnen(double wert, SpeicherZeitreihenEinheit einheit, double intervallStunden) => einheit switch
        {
            SpeicherZeitreihenEinheit.Mw => wert * 1000d,
            SpeicherZeitreihenEinheit.KwhJeIntervall => wert / intervallStunden,
            SpeicherZeitreihenEinheit.CtJeKwh => wert / 100d,
            SpeicherZeitreihenEinheit.EuroJeMwh => wert / 1000d,
            _ => wert
        };

        /// <summary>Die Datenzeilen nach den übersprungenen Zeilen und der Kopfzeile; leere Zeilen fallen weg.</summary>
        internal static IEnumerable<string[]> Datenzeilen(byte[] inhalt, SpeicherZeitreihenOptionen optionen)
        {
            string text = Text(inhalt ?? Array.Empty<byte>(), optionen.Encoding);
            int weg = Math.Max(0, optionen.ZuUeberspringendeZeilen) + (optionen.Kopfzeile ? 1 : 0);
            foreach (string zeile in text.Split('\n').Skip(weg))
            {
                string z = zeile.TrimEnd('\r');
                if (z.Trim().Length == 0) continue;
                yield return z.Split(optionen.Trennzeichen).Select(x => x.Trim().Trim('"')).ToArray();
            }
        }

        internal static string Text(byte[] inhalt, SpeicherZeitreihenEncoding kodierung)
        {
            Encoding enc;
            if (kodierung == SpeicherZeitreihenEncoding.Windows1252)
            {
                System.Text.Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                enc = System.Text.Encoding.GetEncoding(1252);
            }
            else enc = new UTF8Encoding(false);
            string text = enc.GetString(inhalt);
            return text.Length > 0 && text[0] == '\uFEFF' ? text.Substring(1) : text;
        }

        internal static TimeZoneInfo Zone(string id)
            => string.IsNullOrWhiteSpace(id) ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(id.Trim());

        internal static string Zelle(string[] zeile, int spalte, int nummer)
        {
            if (spalte < 0 || spalte >= zeile.Length)
                throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                    "Zeile {0}: Die Spalte {1} fehlt.", nummer, spalte + 1));
            return zeile[spalte];
        }

        internal static double Zahl(string text, char dezimaltrenner, int nummer)
        {
            string t = text.Replace(" ", "");
            // The other separator is a thousands separator and is dropped.
            t = dezimaltrenner == ',' ? t.Replace(".", "").Replace(',', '.') : t.Replace(",", "");
            if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double wert) || !double.IsFinite(wert))
                throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                    "Zeile {0}: \"{1}\" ist keine Zahl.", nummer, text));
            return wert;
        }

        /// <summary>
        /// Der Zeitpunkt einer Zeile in UTC. Eine Ortszeit, die beim Wechsel zur Normalzeit doppelt
        /// vorkommt, bekommt die Bedeutung, die auf den vorigen Zeitpunkt folgt.
        /// </summary>
        internal static DateTimeOffset Zeitpunkt(string[] zeile, SpeicherZeitreihenOptionen o, TimeZoneInfo zone, DateTimeOffset? vorher, int nummer)
        {
            string text;
            string format;
            if (o.ZeitstempelSpalte >= 0)
            {
                text = Zelle(zeile, o.ZeitstempelSpalte, nummer);
                format = o.ZeitstempelFormat;
            }
            else
            {
                text = Zelle(zeile, o.DatumSpalte, nummer) + " " + Zelle(zeile, o.UhrzeitSpalte, nummer);
                format = o.DatumFormat + " " + o.UhrzeitFormat;
            }
            bool gelesen = string.IsNullOrWhiteSpace(format)
                ? DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime ort)
                : DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out ort);
            if (!gelesen)
                throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                    "Zeile {0}: \"{1}\" passt nicht zum Zeitformat \"{2}\".", nummer, text, format));
            ort = DateTime.SpecifyKind(ort, DateTimeKind.Unspecified);
            if (zone.IsInvalidTime(ort))
                throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                    "Zeile {0}: {1} gibt es in der Zeitzone {2} nicht.", nummer, text, zone.Id));
            if (zone.IsAmbiguousTime(ort))
            {
                var moeglich = zone.GetAmbiguousTimeOffsets(ort)
                    .Select(v => new DateTimeOffset(ort, v).ToUniversalTime())
                    .OrderBy(x => x).ToList();
                return moeglich.FirstOrDefault(x => vorher == null || x > vorher.Value, moeglich[^1]);
            }
            return new DateTimeOffset(ort, zone.GetUtcOffset(ort)).ToUniversalTime();
        }
    }
}

namespace WindowsFormsApplication1
{
    /// <summary>Wofür eine eingelesene Zeitreihe der Speicherauslegung steht.</summary>
    public enum SpeicherZeitreihenRolle
    {
        LastVorgeben,
        PvVorgeben,
        PreisVorgeben
    }

    /// <summary>Eine eingelesene Zeitreihe: Intervallanfänge in UTC und die Werte in kW bzw. €/kWh.</summary>
    public sealed class SpeicherZeitreihe
    {
        public SpeicherZeitreihenRolle Rolle { get; set; }
        public string QuelleName { get; set; } = "";
        public DateTimeOffset[] ZeitstempelUtc { get; set; } = Array.Empty<DateTimeOffset>();
        public double[] Werte { get; set; } = Array.Empty<double>();
    }

    /// <summary>Eine gewählte Datei mit ihrem Inhalt.</summary>
    public sealed class SpeicherImportDatei
    {
        public string Dateiname { get; set; } = "";
        public byte[] Inhalt { get; set; } = Array.Empty<byte>();
    }
}
