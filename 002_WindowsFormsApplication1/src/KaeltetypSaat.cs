using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Die Saat der Kältetypen: die Tage je Monat, mit denen Monatsanteile gewichtet werden.</summary>
    public static class KaeltetypSaat
    {
        /// <summary>Die Kalendertage der Monate Januar bis Dezember eines Gemeinjahrs (365 Tage).</summary>
        public static readonly IReadOnlyList<int> TAGE = new[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    }
}
