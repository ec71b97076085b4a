using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Parameter der Pufferauslegung (Parameterdatei): benannte Zahlen wie
    /// <c>Puffer.Schwelle_Ein</c>, je Vorlage eigene Werte unter <c>Vorlage.&lt;Vorlage&gt;.&lt;Name&gt;</c>.
    /// Die Datei <see cref="DATEI"/> im Ordner der Produktdaten führt je Zeile <c>Name = Zahl</c>
    /// (Zahl mit Dezimalpunkt); <c>#</c> beginnt eine Kommentarzeile.
    /// </summary>
    public sealed class PufferAuslegungParameter
    {
        /// <summary>Der Name der Parameterdatei im Ordner der Produktdaten.</summary>
        public const string DATEI = "Pufferauslegung.parameter";

        private readonly Dictionary<string, double> _werte;

        public PufferAuslegungParameter(IEnumerable<KeyValuePair<string, double>> werte)
        {
            _werte = new Dictionary<string, double>(StringComparer.Ordinal);
            foreach (var w in werte ?? Array.Empty<KeyValuePair<string, double>>())
                _werte[w.Key] = w.Value;
        }

        /// <summary>
        /// Die Parameter der mitgelieferten Parameterdatei; fehlt die Datei, ein leerer Satz (dann
        /// muss der Eingang jeden Wert tragen).
        /// </summary>
        public static PufferAuslegungParameter Vorgabe()
        {
            string pfad = Path.Combine(Dienste.Pfade.Produktdaten, DATEI);
            return File.Exists(pfad) ? Lesen(File.ReadAllText(pfad)) : new PufferAuslegungParameter(null);
        }

        /// <summary>
        /// Liest den Text einer Parameterdatei. Leere Zeilen und Kommentare zählen nicht; steht ein
        /// Name zweimal, gilt der spätere Wert. Eine Zeile ohne <c>=</c>, ohne Namen oder ohne Zahl
        /// ist ein <see cref="FormatException"/> mit der Zeilennummer.
        /// </summary>
        public static PufferAuslegungParameter Lesen(string text)
        {
            var werte = new List<KeyValuePair<string, double>>();
            string[] zeilen = (text ?? "").Split('\n');
            for (int i = 0; i < zeilen.Length; i++)
            {
                string zeile = zeilen[i].Trim();
                if (zeile.Length == 0 || zeile.StartsWith('#')) continue;
                int gleich = zeile.IndexOf('=');
                string name = gleich > 0 ? zeile[..gleich].Trim() : "";
                if (name.Length == 0
                    || !double.TryParse(zeile[(gleich + 1)..].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double wert))
                    throw new FormatException("Parameterdatei, Zeile " + (i + 1) + ": erwartet „Name = Zahl“, gelesen „" + zeile + "“.");
                werte.Add(new KeyValuePair<string, double>(name, wert));
            }
            return new PufferAuslegungParameter(werte);
        }

        /// <summary>Der Wert des Parameters; fehlt er, ein <see cref="KeyNotFoundException"/>.</summary>
        public double Wert(string name)
        {
            if (_werte.TryGetValue(name ?? "", out double wert)) return wert;
            throw new KeyNotFoundException("Der Parameter „" + name + "“ fehlt in der Parameterdatei der Pufferauslegung.");
        }

        /// <summary>Der Wert des Parameters, ohne ihn <paramref name="vorgabe"/>.</summary>
        public double WertOder(string name, double vorgabe)
            => _werte.TryGetValue(name ?? "", out double wert) ? wert : vorgabe;

        /// <summary>
        /// Der Wert einer Vorlage (<c>Vorlage.&lt;vorlage&gt;.&lt;name&gt;</c>), ohne ihn
        /// <paramref name="vorgabe"/>.
        /// </summary>
        public double VorlageWert(string vorlage, string name, double vorgabe)
            => WertOder("Vorlage." + vorlage + "." + name, vorgabe);
    }
}
