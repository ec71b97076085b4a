using System.Linq;

namespace WindowsFormsApplication1
{
    internal static partial class Gebaeudeverwendung
    {
        /// <summary>
        /// Die Verwendung, die die Datei für das Gebäude ergibt: die angegebene, sonst die aus den
        /// Räumen abgeleitete (<see cref="Raumbezeichnung.Verwendung"/>; bei IFC zählt der Langname
        /// vor dem Namen). Ohne beides ist sie nicht abgeleitet.
        /// </summary>
        internal static (string Verwendung, bool Abgeleitet) AusDatei(AbbildGebaeude g, bool ifc)
        {
            if (g == null) return (null, false);
            if (!string.IsNullOrWhiteSpace(g.VerwendungDatei)) return (g.VerwendungDatei.Trim(), true);
            var v = Raumbezeichnung.Verwendung(g.Raeume.Where(r => r != null).Select(r => new Raumanteil(
                ifc && !string.IsNullOrWhiteSpace(r.Langname) ? r.Langname : r.Name, r.FlaecheM2, Raumnutzungsklasse.Raum(r))));
            return v.Wohnnutzung is bool wohnen ? (Wert(wohnen), true) : (null, false);
        }
    }
}
