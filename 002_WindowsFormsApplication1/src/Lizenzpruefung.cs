using EPOS.UI.Dialoge.Lizenz;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Lizenzlage dieses Rechners, wie Lizenzmeldung und Lizenzverwaltung sie zeigen. Ein
    /// Lizenzschlüssel entsteht nur aus einer Aktivierung oder Testlizenz beim
    /// <see cref="Lizenzserver"/>; solange keine angenommen wurde, liegt keiner vor und der Rechner ist
    /// nicht aktiviert. Die Prüfung gibt nichts frei.
    /// </summary>
    public static class Lizenzpruefung
    {
        /// <summary>Der Zustand ohne Lizenzschlüssel (Zustände der Verwaltung: GUELTIG, KULANZ, NACHPRUEFUNG …).</summary>
        public const string NICHT_AKTIVIERT = "NICHTAKTIVIERT";

        /// <summary>Die Lage für die Lizenzverwaltung: Zustand, Status- und Detailtext, ohne Schlüssel.</summary>
        public static LizenzGaben Gaben() =>
            new(NICHT_AKTIVIERT, Resource.LIZ_ST_NICHTAKTIVIERT, Resource.LIZ_DETAIL_KEINE, "", false);

        /// <summary>Die Lage für die Lizenzmeldung des Hauptfensters: der Status als Hinweis.</summary>
        public static LizenzLage Lage()
        {
            var gaben = Gaben();
            return new LizenzLage(!gaben.HatToken, gaben.Statustext, LizenzDringlichkeit.Normale, false);
        }
    }
}
