using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation
{
    /// <summary>
    /// Welche Bänder im Liniendiagramm zu sehen sind: die Bänder des
    /// gezeichneten Modells und die ausgeschalteten Bänder.
    /// </summary>
    public sealed class Bandwahl
    {
        /// <summary>
        /// Ordinal comparison, so band names differing only in case count as different bands.
        /// </summary>
        private readonly HashSet<string> _aus;
        private readonly Ganglinienstand _stand;
        private HashSet<string> _baender = new HashSet<string>(StringComparer.Ordinal);

        /// <param name="stand">
        /// Wenn gegeben, beginnt die Wahl mit seinen ausgeschalteten Bändern
        /// und merkt sich jeden Ein-Aus-Schalter. Fehlt er, beginnt die Wahl leer.
        /// </param>
        public Bandwahl(Ganglinienstand stand)
        {
            // Kept so that every toggle is written back; may be null.
            _stand = stand;
            _aus = new HashSet<string>(
                (stand != null && stand.BaenderAus != null)
                    ? stand.BaenderAus : new string[0],
                StringComparer.Ordinal);
        }

        /// <summary>Die ausgeschalteten Bänder.</summary>
        public IReadOnlyCollection<string> Aus { get { return _aus; } }

        /// <summary>
        /// Band names of the last drawn model, empty until Bild is called or after a null model.
        /// </summary>
        public IReadOnlyCollection<string> Baender { get { return _baender; } }

        /// <summary>
        /// Übernimmt die Bänder des Modells, nachdem die Oberflächenregel
        /// angewandt wurde. Ohne Modell gibt es keine Bänder.
        /// </summary>
        public void Bild(WindowsFormsApplication1.Zeichnung.Zeichenmodell modell)
        {
            if (modell == null) { _baender = new HashSet<string>(StringComparer.Ordinal); return; }

            // The surface rule is applied before the bands are read, so bands come from the
            // adjusted model, not the raw one.
            var m = Oberflaechenregel.Anwenden(modell);
            _baender = new HashSet<string>(Spannenband.Baender(m), StringComparer.Ordinal);
        }

        /// <summary>Hat diese Linie ein Band im Liniendiagramm?</summary>
        public bool Hat(string linie)
        {
            // Lines are mapped to their band name first; a null line is looked up as an empty
            // name.
            return _baender.Contains(Spannenband.Name(linie ?? ""));
        }

        /// <summary>
        /// True unless the line's band is switched off, also for lines that have no band at all.
        /// </summary>
        public bool An(string linie)
        {
            return !_aus.Contains(Spannenband.Name(linie ?? ""));
        }

        /// <summary>
        /// Setzt ein Band <b>ein oder aus</b> und merkt es im Stand, wenn einer gegeben ist.
        /// </summary>
        public void Setzen(string band, bool an)
        {
            // Null or empty names are ignored and nothing is written to the state.
            if (string.IsNullOrEmpty(band)) { return; }
            if (an) { _aus.Remove(band); }
            else { _aus.Add(band); }
            // Hands over the whole off-set after every change, not just the toggled band.
            if (_stand != null) { _stand.BaenderMerken(_aus); }
        }

        /// <summary>
        /// Setzt das <b>Spannenband</b> einer Linie.
        /// </summary>
        public void LinieSetzen(string linie, bool an)
        {
            // Converts the line to its band name, so switching one line switches every line
            // sharing that band.
            Setzen(Spannenband.Name(linie ?? ""), an);
        }
    }
}
