using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    public sealed partial class SimulationWaermebedarf
    {
        /// <summary>Das zuletzt mit <see cref="KlimakalenderLesen"/> gelesene Klima; vorher leer.</summary>
        internal Klimasatz KlimaGemeinsam { get; private set; } = new(Array.Empty<SolardatenModel>(), double.NaN, double.NaN);

        /// <summary>
        /// Liest das Klima der Klimaregion <paramref name="idKlimaregion"/>: ihre Stunden aus
        /// <c>Tab_Solar</c> und die Lage ihres Stammdatensatzes (<c>Tab_Klimaregion_STAMM</c>);
        /// ohne Stammdatensatz ist die Lage NaN.
        /// </summary>
        internal void KlimakalenderLesen(int idKlimaregion)
        {
            var (laenge, breite) = Lage(idKlimaregion);
            KlimaGemeinsam = new Klimasatz(GebaeudeBedarfCtrl.Klimastunden(idKlimaregion), laenge, breite);
        }

        /// <summary>Die Lage (Länge, Breite in Grad) des Stammdatensatzes der Klimaregion; ohne ihn NaN.</summary>
        internal static (double Laenge, double Breite) Lage(int idKlimaregion)
        {
            double laenge = double.NaN, breite = double.NaN;
            if (idKlimaregion > 0 && DataRepository.TabelleVorhanden("Tab_Klimaregion")
                && DataRepository.TabelleVorhanden("Tab_Klimaregion_STAMM"))
            {
                DataTable t = DataRepository.GetDataTable(
                    "SELECT s.\"Longitude\", s.\"Latitude\" FROM \"Tab_Klimaregion\" k INNER JOIN \"Tab_Klimaregion_STAMM\" s "
                    + "ON s.\"ID_Klimaregion\" = k.\"ID_Stamm\" WHERE k.\"ID\" = ?", new DbParam("?", idKlimaregion));
                if (t != null && t.Rows.Count > 0)
                {
                    laenge = Zahl(t.Rows[0][0]);
                    breite = Zahl(t.Rows[0][1]);
                }
            }
            return (laenge, breite);
        }

        private static double Zahl(object o)
            => o == null || o == DBNull.Value ? double.NaN : Convert.ToDouble(o, CultureInfo.InvariantCulture);

        /// <summary>Das Klima eines Laufs: die Stunden in Ortszeit und die Lage des Orts in Grad.</summary>
        internal sealed record Klimasatz(IReadOnlyList<SolardatenModel> SolarOrtszeit, double Laengengrad, double Breitengrad);
    }
}
