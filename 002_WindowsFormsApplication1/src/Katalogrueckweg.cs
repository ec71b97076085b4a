using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Rückweg von einer Energieanlage zu ihrem Katalog: Anlage → Projektkopie (Spalte
    /// <c>ID_WP</c>, <c>ID_SP</c>, <c>ID_Kessel</c> oder <c>ID_BHKW</c> in <c>Tab_Energieanlagen</c>)
    /// → Katalogsatz (<c>ID_Stamm</c> der Kopie) → die Satzvorlagen, auf die Kopie oder Katalogsatz
    /// verweisen.
    /// </summary>
    public static class Katalogrueckweg
    {
        /// <summary>Je Anlagentyp (<c>ID_Type</c>) die Spalte der Projektkopie und die Kopietabelle.</summary>
        private static readonly Dictionary<int, (string Spalte, string Kopie)> WEGE = new Dictionary<int, (string, string)>
        {
            [1] = ("ID_WP", "Tab_WP"),
            [4] = ("ID_SP", "Tab_Stromspeicher"),
            [10] = ("ID_Kessel", "Tab_Heizkessel"),
            [11] = ("ID_BHKW", "Tab_BHKW"),
        };

        /// <summary>Ob der Anlagentyp einen Katalog mit Kosten hat.</summary>
        public static bool Gewerkbekannt(int idType) => Weg(idType) != null;

        /// <summary>Das Gewerk zum Anlagentyp, oder <c>null</c>.</summary>
        private static Katalogkostengewerk Weg(int idType)
        {
            if (!WEGE.TryGetValue(idType, out var w)) return null;
            return KatalogkostenSaatSchema.GEWERKE.FirstOrDefault(g => string.Equals(g.Kopie, w.Kopie, StringComparison.Ordinal));
        }

        /// <summary>Die Projektkopie der Anlage; 0 ohne Anlage, ohne bekannten Typ oder ohne Kopie.</summary>
        private static int Kopie(int idAnlage, int idType)
        {
            if (idAnlage <= 0 || !WEGE.TryGetValue(idType, out var w) || Weg(idType) == null) return 0;
            return Ganz(DataRepository.ExecuteScalar(
                "SELECT \"" + w.Spalte + "\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("@a", idAnlage)));
        }

        /// <summary>Der Katalogsatz, aus dem die Projektkopie der Anlage stammt; 0, wenn keiner bekannt ist.</summary>
        public static int UrsprungsSatz(int idAnlage, int idType)
        {
            Katalogkostengewerk g = Weg(idType);
            int kopie = Kopie(idAnlage, idType);
            if (g == null || kopie <= 0 || !DataRepository.SpalteVorhanden(g.Kopie, "ID_Stamm")) return 0;
            return Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ID_Stamm\" FROM \"" + g.Kopie + "\" WHERE \"ID\" = ?", new DbParam("@id", kopie)));
        }

        /// <summary>
        /// Die Satzvorlagen der Anlage zur Komponente, je Kategorie (1 Investition, 2 Betrieb)
        /// höchstens eine: der Verweis der Projektkopie, sonst der des Katalogsatzes. Leer, wenn
        /// keiner verweist.
        /// </summary>
        public static IReadOnlyList<KostenVorlageKopf> SatzvorlagenDerAnlage(int idAnlage, int idType, int komponentenId)
        {
            var liste = new List<KostenVorlageKopf>();
            Katalogkostengewerk g = Weg(idType);
            if (g == null || komponentenId <= 0) return liste;
            int kopie = Kopie(idAnlage, idType);
            int stamm = UrsprungsSatz(idAnlage, idType);
            foreach (int kategorie in new[] { 1, 2 })
            {
                string spalte = KatalogkostenSaatSchema.Verweisspalte(kategorie);
                int vorlage = Verweis(g.Kopie, kopie, spalte);
                if (vorlage <= 0) vorlage = Verweis(g.Katalog, stamm, spalte);
                if (vorlage <= 0) continue;
                DataTable t = DataRepository.GetDataTable(
                    "SELECT \"ID\", \"Name\", \"KomponentenID\", \"KategorieID\", \"IstStandard\" FROM \"Tab_KostenVorlage\" "
                    + "WHERE \"ID\" = ? AND \"KomponentenID\" = ?",
                    new DbParam("@v", vorlage), new DbParam("@k", komponentenId));
                if (t == null || t.Rows.Count == 0) continue;
                DataRow r = t.Rows[0];
                liste.Add(new KostenVorlageKopf
                {
                    Id = Ganz(r["ID"]),
                    Name = r["Name"] == DBNull.Value ? "" : Convert.ToString(r["Name"], CultureInfo.InvariantCulture),
                    KomponentenId = Ganz(r["KomponentenID"]),
                    KategorieId = Ganz(r["KategorieID"]),
                    IstStandard = Ganz(r["IstStandard"]) != 0,
                });
            }
            return liste;
        }

        /// <summary>Der Vorlagenverweis eines Satzes; 0 ohne Satz oder ohne Verweisspalte.</summary>
        private static int Verweis(string tabelle, int id, string spalte)
        {
            if (id <= 0 || !DataRepository.SpalteVorhanden(tabelle, spalte)) return 0;
            return Ganz(DataRepository.ExecuteScalar(
                "SELECT \"" + spalte + "\" FROM \"" + tabelle + "\" WHERE \"ID\" = ?", new DbParam("@id", id)));
        }

        private static int Ganz(object o)
            => o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);
    }
}
