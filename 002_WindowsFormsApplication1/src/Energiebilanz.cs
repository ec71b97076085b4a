/*
 * Models an energy balance as a demand value plus lists of balance items; each item's Ueberschuss
 * flag splits Posten into coverage and surplus views.
 */
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    public sealed record Bilanzposten(string Schluessel, string Name,
      double Mwh, Zeichnung.Farbrolle Rolle, bool Ungedeckt = false,
      bool Ueberschuss = false);


    public sealed class Energiebilanz
    {
        public double BedarfMwh;

        public string Form = "";

        public List<Bilanzposten> Posten = new List<Bilanzposten>();

        public List<Bilanzposten> Bedarfsanteile = new List<Bilanzposten>();

        /// <summary>
        /// These views are evaluated lazily on each enumeration, so they reflect later changes to
        /// Posten.
        /// </summary>
        public IEnumerable<Bilanzposten> Deckung => Posten.Where(p => !p.Ueberschuss);
        public IEnumerable<Bilanzposten> Ueberschuss => Posten.Where(p => p.Ueberschuss);
        /// <summary>
        /// Duplicate keys add up; an unknown key gives 0.
        /// </summary>
        public double Mwh(string schluessel) =>
            Posten.Where(p => p.Schluessel == schluessel).Sum(p => p.Mwh);
    }
}
