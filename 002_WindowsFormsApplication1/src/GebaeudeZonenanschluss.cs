using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Prüft, welche später angelegten Spalten des Gebäudemodells die aktive Datenbank trägt.
    /// Eine bestandene Probe gilt je Datenbankpfad, bis sie verworfen wird (nach einem
    /// Schemaschritt); eine nicht bestandene wird bei jedem Aufruf wiederholt.
    /// </summary>
    public static class GebaeudeZonenanschluss
    {
        private const string TAB_BAUTEIL = "Tab_Bauteil";
        private const string TAB_IMPORTQUELLE = "Tab_Importquelle";

        private static readonly object _sperre = new object();
        private static readonly HashSet<string> _bestanden = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Tab_Bauteil trägt U_Herkunft.</summary>
        public static bool UHerkunftVorhanden() => Probe(TAB_BAUTEIL, "U_Herkunft");

        /// <summary>Tab_Bauteil trägt Psi_L_Herkunft.</summary>
        public static bool PsiLHerkunftVorhanden() => Probe(TAB_BAUTEIL, "Psi_L_Herkunft");

        /// <summary>Tab_Bauteil trägt die Herleitung des Zuschlags (Verhältnis und Öffnungsanteil).</summary>
        public static bool PsiLHerleitungVorhanden() =>
            Probe(TAB_BAUTEIL, "Psi_L_Verhaeltnis", "Psi_L_Oeffnungsanteil");

        /// <summary>Tab_Bauteil trägt Flaechenherkunft.</summary>
        public static bool FlaechenherkunftVorhanden() => Probe(TAB_BAUTEIL, "Flaechenherkunft");

        /// <summary>Tab_Importquelle trägt Nordwinkel_Herkunft.</summary>
        public static bool NordherkunftVorhanden() => Probe(TAB_IMPORTQUELLE, "Nordwinkel_Herkunft");

        /// <summary>Vergisst alle bestandenen Proben, damit die nächste Abfrage neu prüft.</summary>
        public static void ProbeVerwerfen()
        {
            lock (_sperre)
                _bestanden.Clear();
        }

        private static bool Probe(string tabelle, params string[] spalten)
        {
            string pfad;
            // A failed path lookup gives "", which is never cached.
            try { pfad = DataRepository.GetDBPath() ?? ""; }
            catch (Exception) { pfad = ""; }
            string schluessel = pfad + "|" + tabelle + "|" + string.Join(",", spalten);
            lock (_sperre)
                if (pfad.Length > 0 && _bestanden.Contains(schluessel))
                    return true;
            bool ok;
            try
            {
                ok = DataRepository.TabelleVorhanden(tabelle)
                    && spalten.All(s => DataRepository.SpalteVorhanden(tabelle, s));
            }
            catch (Exception)
            {
                ok = false;
            }
            if (ok && pfad.Length > 0)
                lock (_sperre)
                    _bestanden.Add(schluessel);
            return ok;
        }
    }
}
