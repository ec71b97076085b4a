using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Die Wirkungsgrade eines BHKW: der Gesamtwirkungsgrad aus elektrischem und thermischem Teil.</summary>
    public static class BhkwWirkungsgrad
    {
        /// <summary>
        /// Gesamtwirkungsgrad (Faktor) als Summe der Teile; ein fehlender Teil zählt 0, fehlen beide: <c>null</c>.
        /// </summary>
        public static double? Gesamt(double? elektrisch, double? thermisch)
        {
            if (elektrisch == null && thermisch == null) return null;
            return (elektrisch ?? 0) + (thermisch ?? 0);
        }

        /// <summary>Elektrischer und thermischer Teil eines Gesamtwirkungsgrads (Faktor); <c>null</c>, wo keine Aufteilung möglich ist.</summary>
        public readonly record struct Aufteilung(double? El, double? Th);

        /// <summary>
        /// Teilt den Gesamtwirkungsgrad im Verhältnis der elektrischen zur thermischen Leistung auf.
        /// Fehlt ein Wert oder ist die Leistungssumme nicht positiv, bleiben beide Teile leer.
        /// </summary>
        public static Aufteilung Aufteilen(double? gesamt, double? pel, double? ptherm)
        {
            if (gesamt is not double g || pel is not double el || ptherm is not double th) return new Aufteilung(null, null);
            if (el < 0 || th < 0 || !(el + th > 0)) return new Aufteilung(null, null);
            return new Aufteilung(g * el / (el + th), g * th / (el + th));
        }

        /// <summary>Der Bereich des Gesamtwirkungsgrads (Faktor); über 1 nur mit Brennwertnutzung (bezogen auf den Heizwert).</summary>
        public static readonly GeraetegrenzWerte.Bereich GESAMT = new(0, 1.1);

        /// <summary>
        /// Prüft elektrischen und thermischen Wirkungsgrad: jeder Teil liegt in 0 bis 1, ihre
        /// Summe in <see cref="GESAMT"/>. Die Meldung des ersten Verstoßes; <c>null</c>, wenn alles passt.
        /// </summary>
        public static string Pruefen(double? elektrisch, double? thermisch)
        {
            return Verstoss(elektrisch, ErzeugerTeillastWerte.WIRKUNGSGRAD, Resource.BHKWK_LBL_WIRKUNGSGRAD_EL)
                ?? Verstoss(thermisch, ErzeugerTeillastWerte.WIRKUNGSGRAD, Resource.BHKWK_LBL_WIRKUNGSGRAD_TH)
                ?? Verstoss(Gesamt(elektrisch, thermisch), GESAMT, Resource.BHKWK_LBL_WIRKUNGSGRAD);
        }

        private static string Verstoss(double? wert, GeraetegrenzWerte.Bereich bereich, string bezeichnung)
        {
            if (bereich.Enthaelt(wert)) return null;
            CultureInfo kultur = CultureInfo.CurrentCulture;
            return string.Format(kultur, Resource.WPS_HINT_GRENZE_BEREICH, bezeichnung,
                bereich.Von.ToString(kultur), bereich.Bis.ToString(kultur));
        }

        /// <summary>Der Gesamtwirkungsgrad als Anzeigetext (bis drei Nachkommastellen); fehlen beide Teile: leer.</summary>
        public static string GesamtAnzeige(double? elektrisch, double? thermisch)
        {
            double? gesamt = Gesamt(elektrisch, thermisch);
            return gesamt.HasValue ? gesamt.Value.ToString("0.###", CultureInfo.CurrentCulture) : "";
        }
    }
}
