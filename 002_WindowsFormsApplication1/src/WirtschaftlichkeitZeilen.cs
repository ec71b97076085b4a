using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zeilenregeln des Wirtschaftlichkeitsnachweises: ob eine Kostenposition schon im ersten Jahr
    /// läuft und ihre einzeilige Herleitung für das Herkunftsfenster.
    /// </summary>
    internal static class WirtschaftlichkeitZeilen
    {
        /// <summary>Eine Position ohne Startjahr oder mit Startjahr 1 läuft ab dem ersten Jahr.</summary>
        internal static bool LaeuftImErstenJahr(KostenPositionNachweis n)
            => n != null && (!n.StartJahr.HasValue || n.StartJahr.Value <= 1);

        /// <summary>
        /// Die Herleitung einer Position: für Speicherverschleiß die eigene Herleitung, sonst
        /// „Menge × Einheitspreis“, wenn beide ausgewiesen sind, sonst die Satzherkunft; ohne
        /// Position leer.
        /// </summary>
        internal static string HerleitungZeile(KostenPositionNachweis n, CultureInfo kultur)
        {
            if (n == null) { return ""; }
            CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
            if (Speicherverschleiss.IstVerschleiss(n)) { return Speicherverschleiss.Herleitung(n, k); }
            if (n.Menge.HasValue && n.Einheitpreis.HasValue)
            {
                return String.Format(k, "{0:N1} × {1:N2} € = {2:N0} €", n.Menge.Value, n.Einheitpreis.Value, n.BetragJahr);
            }
            return n.SatzHerkunft ?? "";
        }
    }
}
