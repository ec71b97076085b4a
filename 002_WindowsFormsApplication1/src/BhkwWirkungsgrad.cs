using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Die Wirkungsgrade eines BHKW: der Gesamtwirkungsgrad aus elektrischem und thermischem Teil.</summary>
    public static class BhkwWirkungsgrad
    {
        /// <summary>
        /// Gesamtwirkungsgrad in % als Summe der Teile; ein fehlender Teil zählt 0, fehlen beide: <c>null</c>.
        /// </summary>
        public static double? Gesamt(double? elektrisch, double? thermisch)
        {
            if (elektrisch == null && thermisch == null) return null;
            return (elektrisch ?? 0) + (thermisch ?? 0);
        }

        /// <summary>Der Gesamtwirkungsgrad als Anzeigetext (bis drei Nachkommastellen); fehlen beide Teile: leer.</summary>
        public static string GesamtAnzeige(double? elektrisch, double? thermisch)
        {
            double? gesamt = Gesamt(elektrisch, thermisch);
            return gesamt.HasValue ? gesamt.Value.ToString("0.###", CultureInfo.CurrentCulture) : "";
        }
    }
}
