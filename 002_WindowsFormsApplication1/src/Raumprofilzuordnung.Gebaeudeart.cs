using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    internal static partial class Raumprofilzuordnung
    {
        /// <summary>
        /// Die Gebäudeart eines Modells aus seinen (gefilterten) Räumen: Wohngebäude nach der
        /// Verwendung, die die Datei ergibt (<see cref="Gebaeudeverwendung.AusDatei"/>), der Wohnanteil
        /// als Flächenanteil (ohne Flächen: Anzahl) der wohntypischen an den eingeordneten Räumen, die
        /// Küchen, und das Wohnprofil: eindeutig, wenn die Gebäudeart der Datei es nennt, sonst im
        /// Wohngebäude nach den Küchen (ab drei Mehrfamilienhaus).
        /// </summary>
        internal static Gebaeudeartbefund Gebaeudeart(AbbildGebaeude g, Func<AbbildRaum, bool> filter, string format)
        {
            if (g == null) return Gebaeudeartbefund.Nichtwohnen;
            var raeume = g.Raeume.Where(r => r != null && (filter == null || filter(r))).ToList();
            bool nachFlaeche = raeume.Count > 0 && raeume.All(r => r.FlaecheM2 is > 0);
            double wohnen = 0, gewerbe = 0;
            int kuechen = 0;
            foreach (var r in raeume)
            {
                double gewicht = nachFlaeche ? r.FlaecheM2.Value : 1.0;
                var klasse = Raumnutzungsklasse.Raum(r);
                if (klasse == Nutzungsklasse.Wohntypisch) wohnen += gewicht;
                else if (klasse == Nutzungsklasse.Gewerbetypisch) gewerbe += gewicht;
                // Tea kitchens and sculleries are no dwelling kitchens.
                var angabe = Raumartquelle.Lesen(format, r);
                if (angabe.Kueche ?? Raumnamentafel.Kueche(GebaeudeZonierung.Nutzung(string.IsNullOrWhiteSpace(r.Name) ? r.Langname : r.Name)))
                    kuechen++;
            }
            int anteil = wohnen + gewerbe > 0 ? (int)Math.Round(100.0 * wohnen / (wohnen + gewerbe), MidpointRounding.AwayFromZero) : 0;
            var verwendung = Gebaeudeverwendung.AusDatei(g, string.Equals(format, "IFC", StringComparison.Ordinal));
            bool wohngebaeude = verwendung.Abgeleitet && verwendung.Verwendung == Gebaeudeverwendung.Wert(true);
            string art = (g.GebaeudeartDatei ?? "").Trim().ToLowerInvariant();
            string ausArt = art.Contains("mehrfamilien") || art == "mfh" ? Raumprofilschluessel.WOHNEN_MFH
                : art.Contains("einfamilien") || art.Contains("reihenhaus") || art == "efh" ? Raumprofilschluessel.WOHNEN_EFH : null;
            string profil = ausArt ?? (wohngebaeude && kuechen > 0
                ? (kuechen > 2 ? Raumprofilschluessel.WOHNEN_MFH : Raumprofilschluessel.WOHNEN_EFH) : null);
            return new Gebaeudeartbefund(wohngebaeude, anteil, kuechen, !string.IsNullOrWhiteSpace(g.VerwendungDatei),
                profil, ausArt != null, wohnen > 0 && gewerbe > 0);
        }
    }
}
