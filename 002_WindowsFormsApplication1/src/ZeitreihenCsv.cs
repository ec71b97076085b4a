using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>Eine Spalte einer Zeitreihen-CSV: Name, Einheit (leer ohne) und Werte.</summary>
    public sealed record ZeitreihenSpalte(string Name, string Einheit, double[] Werte);

    /// <summary>
    /// Die geteilten Bausteine der Zeitreihen-CSV (Klima-, Gebäude- und Bedarfsexport): die
    /// Entschärfung einer Zelle, der Dateistamm aus einem Namen und die Spalten eines Diagramms.
    /// </summary>
    public static class ZeitreihenCsv
    {
        /// <summary>Ersatz für einen leeren Dateistamm.</summary>
        public const string STAMM_LEER = "Export";

        /// <summary>
        /// Eine Textzelle, sicher für die CSV mit dem Trennzeichen <paramref name="trenn"/>: beginnt sie
        /// mit einem Zeichen, das eine Tabellenkalkulation als Formel liest (=, +, -, @, Tab, CR), wird
        /// ein Apostroph vorangestellt; enthält sie das Trennzeichen, ein Anführungszeichen oder einen
        /// Zeilenumbruch, wird sie in Anführungszeichen gesetzt und jedes Anführungszeichen verdoppelt.
        /// </summary>
        public static string Entschaerft(string text, string trenn)
        {
            string t = text ?? "";
            if (t.Length > 0 && "=+-@\t\r".IndexOf(t[0]) >= 0) t = "'" + t;
            bool quoten = t.IndexOf('"') >= 0 || t.IndexOf('\n') >= 0 || t.IndexOf('\r') >= 0
                || (!string.IsNullOrEmpty(trenn) && t.Contains(trenn, StringComparison.Ordinal));
            return quoten ? "\"" + t.Replace("\"", "\"\"") + "\"" : t;
        }

        /// <summary>
        /// Der Stamm eines Dateinamens aus einem Namen: Zeichen, die ein Dateiname nicht tragen darf,
        /// und Leerraum werden zu „_“, Folgen davon zu einem, am Rand entfernt; leer gibt <see cref="STAMM_LEER"/>.
        /// </summary>
        public static string Dateistamm(string name)
        {
            var ungueltig = new HashSet<char>(Path.GetInvalidFileNameChars()) { '/', '\\', ':', '*', '?', '"', '<', '>', '|' };
            var sb = new StringBuilder();
            foreach (char c in (name ?? "").Trim())
            {
                bool ersetzen = ungueltig.Contains(c) || char.IsWhiteSpace(c) || char.IsControl(c);
                if (!ersetzen) sb.Append(c);
                else if (sb.Length > 0 && sb[sb.Length - 1] != '_') sb.Append('_');
            }
            string stamm = sb.ToString().Trim('_', '.');
            return stamm.Length == 0 ? STAMM_LEER : stamm;
        }

        /// <summary>
        /// Die Spalten eines Diagramms: je Reihe mit Werten eine Spalte, in der Reihenfolge des Modells;
        /// eine gestapelte Reihe mit ihrem eigenen Beitrag (Oberkante weniger Unterkante), nicht der Höhe des Stapels.
        /// </summary>
        public static IReadOnlyList<ZeitreihenSpalte> AusModell(Zeichenmodell modell)
        {
            if (modell == null) return Array.Empty<ZeitreihenSpalte>();
            return modell.Reihen
                .Where(r => r?.Werte != null && r.Werte.Length > 0)
                .Select(r => new ZeitreihenSpalte(r.Name ?? "", r.Einheit ?? "",
                    r.Unten == null ? r.Werte : r.Werte.Select((w, i) => i < r.Unten.Length ? w - r.Unten[i] : w).ToArray()))
                .ToList();
        }
    }
}
