/*
 * Resolves a rate percentage for a designation from a list of service-life rows, and defines
 * result holders for that lookup and for findings about installations without a recorded service
 * life. Vorgabe maps the designation through NutzungsdauerSaetze.ZuordnungZu and picks a component
 * number. It then tries the row for that component with a matching position type, falls back to
 * the component's standard row, and reads the rate through Satz. When a step finds nothing, it
 * returns a BetriebssatzVorgabe whose Satz stays null.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public sealed class OhneDauerBefund
    {
        public int          IdProjekt;
        public int          KomponentenId;
        /// <summary>Vorgabe aus der Satztafel, Jahre — null ohne Satz.</summary>
        public double?      VorgabeJahre;
        public int          Betrachtungszeitraum;
        /// <summary>Anlagen mit dieser Komponente ohne belegte Nutzungsdauer.</summary>
        public int          Ohne;
        /// <summary>Alle Anlagen mit dieser Komponente.</summary>
        public int          Alle;
        public bool         Hinweis;
        public string       Stand       = "";
        public string       Technik     = "";
        public List<string> Positionen  = new List<string>();
        public string       Text        = "";
    }

    public sealed class NutzungsdauerHinweise
    {
        public List<OhneDauerBefund> Befunde  = new List<OhneDauerBefund>();
        /// <summary>Zusammenfassung über alle Befunde.</summary>
        public int Ohne
        {
            // Recomputed on every access as the sum of the per-finding counts, so an empty Befunde
            // list gives 0.
            get { int n = 0; foreach (OhneDauerBefund b in Befunde) n += b.Ohne; return n; }
        }
        public int Alle
        {
            get { int n = 0; foreach (OhneDauerBefund b in Befunde) n += b.Alle; return n; }
        }
        public string Zeitraumzeile = "";
        public List<string> Zeilen = new List<string>();
    }

    public sealed class BetriebssatzVorgabe
    {
        /// <summary>Prozent; null wenn die Satztafel nichts hergibt.</summary>
        public double?          Satz;
        public Satzart          Art;
        public NutzungsdauerZeile Quellzeile;
        public string           Herleitung = "";
    }

    /// <summary>
    /// Die Nutzungsdauer-Satztafel: leitet aus den <see cref="NutzungsdauerZeile"/>n
    /// die Betriebssatz-Vorgabe zu einer Bezeichnung ab.
    /// </summary>
    public sealed class NutzungsdauerSatztafel
    {
        private readonly IList<NutzungsdauerZeile> _zeilen;

        internal NutzungsdauerSatztafel(IList<NutzungsdauerZeile> zeilen)
        {
            // A null list becomes an empty one, so every lookup then ends without a rate instead
            // of throwing.
            _zeilen = zeilen ?? new List<NutzungsdauerZeile>();
        }

        /// <summary>
        /// Die aus der Bezeichnung abgeleitete Vorgabe mit Herleitung.
        /// </summary>
        public BetriebssatzVorgabe Vorgabe(int komponentenIdDerPosition, string bezeichnung)
        {
            BetriebssatzVorgabe v = new BetriebssatzVorgabe();
            BetriebssatzZuordnung z = NutzungsdauerSaetze.ZuordnungZu(bezeichnung);
            if (z == null) return v;
            // Art is set before the later checks, so a result without a rate still carries the
            // kind of rate that was looked up.
            v.Art = z.Art;

            // Komponentennummer: die der Bezeichnung, sonst die der Position
            int knr = z.KomponentenId ?? komponentenIdDerPosition;
            if (knr <= 0) return v;

            // 1. passende Zeile
            NutzungsdauerZeile passend = null;
            if (!string.IsNullOrEmpty(z.Positionsart))
            {
                foreach (NutzungsdauerZeile r in _zeilen)
                    if (r.KomponentenId == knr
                        && string.Equals(r.Positionsart, z.Positionsart, StringComparison.Ordinal))
                    { passend = r; break; }
            }
            // The first matching row in list order counts only if it holds a rate for this kind;
            // otherwise the standard row is tried.
            NutzungsdauerZeile quelle = (passend != null && Satz(passend, z.Art) != null) ? passend : null;

            // 2. sonst die Standardzeile der Komponente
            if (quelle == null)
                foreach (NutzungsdauerZeile r in _zeilen)
                    if (r.IstStandard && r.KomponentenId == knr) { quelle = r; break; }
            if (quelle == null) return v;

            double? satz = Satz(quelle, z.Art);
            // The standard row may also lack this rate, which again leaves Satz null.
            if (satz == null) return v;
            v.Satz = satz;
            v.Quellzeile = quelle;
            v.Herleitung = NutzungsdauerSatzCtrl.HerleitungText(quelle, z.Art, satz.Value);
            return v;
        }

        /// <summary>
        /// Wartung reads WartungProzent; every other kind reads InstandsetzungProzent.
        /// </summary>
        internal static double? Satz(NutzungsdauerZeile r, Satzart art)
            => r == null ? (double?)null : (art == Satzart.Wartung ? r.WartungProzent : r.InstandsetzungProzent);
    }
}
