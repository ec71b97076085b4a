using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Tabelle eines Berichts, unabhängig vom Ausgabeformat: Spaltenbreiten (Twips), Kopfzeile
    /// und Zeilen aus <see cref="Tabellenzelle"/>n. Die Word-Ausgabe schreibt sie mit
    /// <see cref="WordTabellenschreiber"/>.
    /// </summary>
    internal sealed class Berichtstabelle
    {
        private readonly List<Tabellenzeile> _zeilen = new();

        /// <summary>Feste Spaltenbreiten in Twips; null lässt die Breite dem Schreiber.</summary>
        public int[] Breiten { get; private set; }
        public Tabellenzeile Kopf { get; private set; }
        public IReadOnlyList<Tabellenzeile> Zeilen => _zeilen;

        /// <summary>Setzt feste Spaltenbreiten (Twips).</summary>
        public Berichtstabelle Feste(int[] breiten)
        {
            Breiten = breiten;
            return this;
        }

        public Berichtstabelle MitKopf(params IEnumerable<Tabellenzelle> zellen)
        {
            Kopf = new Tabellenzeile(zellen);
            return this;
        }

        public Berichtstabelle Zeile(IEnumerable<Tabellenzelle> zellen, Tabellenrolle rolle = Tabellenrolle.Keine)
        {
            _zeilen.Add(new Tabellenzeile(zellen, rolle));
            return this;
        }

        /// <summary>Die Spaltenzahl: die Breiten, sonst die längste Zeile samt Kopf.</summary>
        public int Spalten => Breiten?.Length
            ?? _zeilen.Select(z => z.Zellen.Count).Append(Kopf?.Zellen.Count ?? 0).Max();
    }

    /// <summary>Vorgefertigte Berichtstabellen.</summary>
    internal static class Berichtstabellen
    {
        /// <summary>
        /// Eine Tafel ohne Daten: eine Zeile mit dem Grund (Ressourcenschlüssel, fehlt er, steht der
        /// Schlüssel selbst).
        /// </summary>
        public static Berichtstabelle Leer(string grund, System.Globalization.CultureInfo k)
        {
            string text = WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(grund, k) ?? grund;
            return new Berichtstabelle().Zeile(new[] { Zellen.Text(text) });
        }
    }
}
