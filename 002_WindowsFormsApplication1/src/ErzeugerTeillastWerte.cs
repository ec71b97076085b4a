using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Teillastangaben eines Erzeugers und ihre Bereiche: beim BHKW die Wirkungsgrade bei halber
    /// Last, der Verlust je Anfahrt und die Mindestlaufzeit. Ein fehlender Wert ist erlaubt.
    /// </summary>
    public static class ErzeugerTeillastWerte
    {
        /// <summary>Die Teillastfelder eines BHKW.</summary>
        public sealed record BhkwFelder(double? WirkungsgradEl50, double? WirkungsgradTh50, double? AnfahrverlustKwh, int? MindestlaufzeitMin);

        /// <summary>Der Bereich der Wirkungsgrade (Faktor, wie sie der Editor fragt und speichert).</summary>
        public static readonly GeraetegrenzWerte.Bereich WIRKUNGSGRAD = new(0, 1);

        /// <summary>Der Bereich des Verlusts je Anfahrt [kWh].</summary>
        public static readonly GeraetegrenzWerte.Bereich ANFAHRVERLUST = new(0, 10000);

        /// <summary>Der Bereich der Mindestlaufzeit [min]: bis zu einem Tag.</summary>
        public static readonly GeraetegrenzWerte.Bereich MINDESTLAUFZEIT = new(0, 1440);

        /// <summary>
        /// Der erste Wert außerhalb seines Bereichs als Meldung (in der Reihenfolge der Felder);
        /// <c>null</c>, wenn alle Werte fehlen oder passen.
        /// </summary>
        public static string BhkwVerstoss(BhkwFelder f)
        {
            if (f == null) return null;
            return Verstoss(f.WirkungsgradEl50, WIRKUNGSGRAD, Resource.BHKWK_LBL_ETA_EL50)
                ?? Verstoss(f.WirkungsgradTh50, WIRKUNGSGRAD, Resource.BHKWK_LBL_ETA_TH50)
                ?? Verstoss(f.AnfahrverlustKwh, ANFAHRVERLUST, Resource.BHKWK_LBL_ANFAHRVERLUST)
                ?? Verstoss(f.MindestlaufzeitMin, MINDESTLAUFZEIT, Resource.BHKWK_LBL_MINDESTLAUFZEIT);
        }

        private static string Verstoss(double? wert, GeraetegrenzWerte.Bereich bereich, string bezeichnung)
        {
            if (bereich.Enthaelt(wert)) return null;
            CultureInfo kultur = CultureInfo.CurrentCulture;
            return string.Format(kultur, Resource.WPS_HINT_GRENZE_BEREICH, bezeichnung,
                bereich.Von.ToString(kultur), bereich.Bis.ToString(kultur));
        }
    }
}
