using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wendet einen <see cref="Katalogfilterstand"/> auf Katalogzeilen an: Suche, Spaltenfilter,
    /// Sortierung.
    /// <para>Ausdrücke einer Textspalte: <c>=</c> leer, <c>!</c> nicht leer, <c>=Wert</c> genau
    /// dieser Wert, <c>!Wert</c> enthält den Wert nicht, sonst: enthält den Wert. Groß- und
    /// Kleinschreibung zählen nicht.</para>
    /// <para>Ausdrücke einer Zahlspalte: <c>&gt;x</c>, <c>&gt;=x</c>, <c>&lt;x</c>, <c>&lt;=x</c>,
    /// <c>=x</c> oder <c>x</c>, ein Bereich <c>a..b</c> (Grenzen eingeschlossen), <c>=</c> ohne
    /// Zahl, <c>!</c> mit Zahl. Zahlen gelten in der aktuellen Kultur oder invariant. Ein Ausdruck,
    /// der sich nicht als Zahl lesen lässt, vergleicht den Text wie bei einer Textspalte.</para>
    /// <para>Mehrere Ausdrücke, durch <c>;</c> getrennt, lassen eine Zeile durch, wenn einer passt.</para>
    /// </summary>
    public static class Katalogfilter
    {
        /// <summary>
        /// Die Zeilen, die Suche und Spaltenfilter durchlassen, in der Sortierung des Standes.
        /// Ohne Sortierspalte bleibt die gelieferte Reihenfolge.
        /// </summary>
        public static IReadOnlyList<Katalogfilterzeile> Anwenden(Katalogfilterprofil profil,
            IEnumerable<Katalogfilterzeile> zeilen, Katalogfilterstand stand)
        {
            var liste = (zeilen ?? Enumerable.Empty<Katalogfilterzeile>()).Where(z => z != null).ToList();
            if (stand == null) return liste;

            var spalten = profil?.Spalten ?? (IReadOnlyList<Katalogspalte>)Array.Empty<Katalogspalte>();
            string suche = (stand.Suche ?? "").Trim();
            IEnumerable<Katalogfilterzeile> treffer = liste;
            if (suche.Length > 0)
                treffer = treffer.Where(z => PasstSuche(z, spalten, suche));
            foreach (var filter in stand.Ausdruecke)
            {
                var art = Spaltenart(spalten, filter.Key);
                string schluessel = filter.Key, ausdruck = filter.Value;
                treffer = treffer.Where(z => Passt(z, schluessel, ausdruck, art));
            }

            var ergebnis = treffer.ToList();
            string sortierung = stand.Sortierspalte ?? "";
            if (sortierung.Length == 0) return ergebnis;
            return Sortiert(ergebnis, sortierung, stand.Aufsteigend,
                            Spaltenart(spalten, sortierung) ?? (ergebnis.Any(z => z.Zahl(sortierung).HasValue)
                                ? Katalogspaltenart.Zahl : Katalogspaltenart.Text));
        }

        /// <summary>
        /// Ob der Wert der Zeile in der Spalte den Ausdruck erfüllt. <paramref name="art"/>
        /// <c>null</c>: Zahlspalte, wenn sich der Ausdruck als Zahlausdruck lesen lässt.
        /// </summary>
        public static bool Passt(Katalogfilterzeile zeile, string spalte, string ausdruck, Katalogspaltenart? art)
        {
            var teile = (ausdruck ?? "").Split(';')
                .Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            if (teile.Count == 0) return true;
            foreach (var teil in teile)
            {
                bool zahlspalte = art == Katalogspaltenart.Zahl || (art == null && zeile.Zahl(spalte).HasValue);
                if (zahlspalte && ZahlAusdruck(teil, out var pruefung))
                {
                    if (pruefung(zeile.Zahl(spalte))) return true;
                }
                else if (PasstText(zeile.Text(spalte), teil))
                {
                    return true;
                }
            }
            return false;
        }

        private static Katalogspaltenart? Spaltenart(IReadOnlyList<Katalogspalte> spalten, string schluessel)
        {
            foreach (var s in spalten)
                if (s.Schluessel == schluessel) return s.Art;
            return null;
        }

        private static bool PasstSuche(Katalogfilterzeile z, IReadOnlyList<Katalogspalte> spalten, string suche)
        {
            if (Enthaelt(z.Bezeichner, suche)) return true;
            foreach (var s in spalten)
                if (Enthaelt(z.Text(s.Schluessel), suche)) return true;
            return false;
        }

        private static bool Enthaelt(string text, string teil)
        {
            return (text ?? "").IndexOf(teil, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        private static bool Leer(string text) => string.IsNullOrWhiteSpace(text) || text == Katalogwert.Leer.Text;

        private static bool PasstText(string text, string ausdruck)
        {
            if (ausdruck == "=") return Leer(text);
            if (ausdruck == "!") return !Leer(text);
            if (ausdruck.StartsWith("=", StringComparison.Ordinal))
                return string.Equals((text ?? "").Trim(), ausdruck.Substring(1).Trim(), StringComparison.CurrentCultureIgnoreCase);
            if (ausdruck.StartsWith("!", StringComparison.Ordinal))
                return !Enthaelt(text, ausdruck.Substring(1).Trim());
            return Enthaelt(text, ausdruck);
        }

        /// <summary>Liest einen Zahlausdruck; false, wenn er keiner ist.</summary>
        private static bool ZahlAusdruck(string a, out Func<double?, bool> pruefung)
        {
            pruefung = null;
            if (a == "=") { pruefung = z => !z.HasValue; return true; }
            if (a == "!") { pruefung = z => z.HasValue; return true; }

            int bereich = a.IndexOf("..", StringComparison.Ordinal);
            if (bereich > 0)
            {
                if (!Zahl(a.Substring(0, bereich), out var von) || !Zahl(a.Substring(bereich + 2), out var bis)) return false;
                if (von > bis) (von, bis) = (bis, von);
                pruefung = z => z.HasValue && z.Value >= von && z.Value <= bis;
                return true;
            }

            string[] zeichen = { ">=", "<=", ">", "<", "=" };
            string op = zeichen.FirstOrDefault(o => a.StartsWith(o, StringComparison.Ordinal)) ?? "";
            if (!Zahl(a.Substring(op.Length), out var x)) return false;
            switch (op)
            {
                case ">=": pruefung = z => z.HasValue && z.Value >= x; break;
                case "<=": pruefung = z => z.HasValue && z.Value <= x; break;
                case ">": pruefung = z => z.HasValue && z.Value > x; break;
                case "<": pruefung = z => z.HasValue && z.Value < x; break;
                default: pruefung = z => z.HasValue && Math.Abs(z.Value - x) <= 1e-9 * Math.Max(1.0, Math.Abs(x)); break;
            }
            return true;
        }

        private static bool Zahl(string text, out double wert)
        {
            var t = (text ?? "").Trim();
            return double.TryParse(t, NumberStyles.Float, CultureInfo.CurrentCulture, out wert)
                || double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out wert);
        }

        private static List<Katalogfilterzeile> Sortiert(List<Katalogfilterzeile> zeilen, string spalte,
                                                         bool aufsteigend, Katalogspaltenart art)
        {
            if (art == Katalogspaltenart.Zahl)
            {
                // Zeilen ohne Zahl stehen in beiden Richtungen hinten.
                var mit = zeilen.Where(z => z.Zahl(spalte).HasValue);
                var ohne = zeilen.Where(z => !z.Zahl(spalte).HasValue);
                var sortiert = aufsteigend ? mit.OrderBy(z => z.Zahl(spalte).Value) : mit.OrderByDescending(z => z.Zahl(spalte).Value);
                return sortiert.Concat(ohne).ToList();
            }
            var vergleich = StringComparer.CurrentCultureIgnoreCase;
            return (aufsteigend ? zeilen.OrderBy(z => z.Text(spalte), vergleich)
                                : zeilen.OrderByDescending(z => z.Text(spalte), vergleich)).ToList();
        }
    }
}
