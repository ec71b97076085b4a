using System;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Namen für die Kopie eines Katalogsatzes.</summary>
    public static class Katalogkopie
    {
        /// <summary>
        /// Der erste freie Name für die Kopie von <paramref name="quelle"/>: zuerst die Form
        /// <c>ADM_KOPIE_NAME</c> ({0} = Quelle), dann <c>ADM_KOPIE_NAME_N</c> ({0} = Quelle,
        /// {1} = 2, 3, …). Ein Name ist frei, wenn <paramref name="nameVergeben"/> ihn nicht meldet.
        /// Nimmt eine Form die Zahl nicht auf, wird sie mit Leerzeichen angehängt.
        /// </summary>
        public static string Namensvorschlag(string quelle, Func<string, bool> nameVergeben)
        {
            string basis = (quelle ?? "").Trim();
            Func<string, bool> vergeben = nameVergeben ?? (_ => false);

            string erster = Format(Resource.ADM_KOPIE_NAME, basis, 1);
            if (erster != basis && !vergeben(erster)) return erster;
            for (int n = 2; ; n++)
            {
                string nummer = n.ToString(CultureInfo.CurrentCulture);
                string kandidat = Format(Resource.ADM_KOPIE_NAME_N, basis, n);
                if (!kandidat.Contains(nummer, StringComparison.Ordinal)) kandidat = erster + " " + nummer;
                if (kandidat != basis && !vergeben(kandidat)) return kandidat;
            }
        }

        private static string Format(string muster, string basis, int n)
        {
            if (string.IsNullOrEmpty(muster) || !muster.Contains("{0}", StringComparison.Ordinal))
                return basis;
            return string.Format(CultureInfo.CurrentCulture, muster, basis, n);
        }
    }
}
