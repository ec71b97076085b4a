using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Zeitachse der Testreferenzjahre des DWD, die auch die anderen Klimaleser teilen: das
    /// Gemeinjahr zu 8760 Stunden, Stunde 0 ist der 1.1. 00:00.
    /// </summary>
    public static class DwdTryLeser
    {
        /// <summary>Das Jahr der Zeitstempel; ein Gemeinjahr, wie das Bezugsjahr der Testreferenzjahre.</summary>
        public const int BEZUGSJAHR = 2015;

        private static readonly int[] TAGE_VOR_MONAT = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334 };

        /// <summary>Der Tag im Gemeinjahr, 1-basiert: 1.1. ist 1, 31.12. ist 365.</summary>
        public static int TagImJahr(int monat, int tag) => TAGE_VOR_MONAT[monat - 1] + tag;

        /// <summary>
        /// Der Zeitstempel der Jahresstunde <paramref name="stunde"/> (0 bis 8759) in der Form
        /// yyyyMMdd:HHmm; Stunde 0 ergibt 20150101:0000, Stunde 8759 ergibt 20151231:2300.
        /// </summary>
        public static string Zeitstempel(int stunde)
        {
            var (monat, tag) = KlimaCsv.Datum(stunde / 24);
            return string.Format(CultureInfo.InvariantCulture, "{0:0000}{1:00}{2:00}:{3:00}00",
                BEZUGSJAHR, monat, tag, stunde % 24);
        }
    }
}
