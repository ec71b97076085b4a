using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Tabellen der Bedarfskataloge (Kopf und Tagestypen) und ihrer Projektkopien je
    /// Bedarfsart, dazu das Löschen und Wiederfinden von Projektkopien.
    /// </summary>
    internal static class BedarfStammCtrl
    {
        /// <summary>Die Tabellen einer Bedarfsart.</summary>
        private sealed record Satz(string Stamm, string TypStamm, string Kopie, string TypKopie,
            string Zuordnung, string Bezug);

        private static Satz Tabellen(BedarfsArt art) => art switch
        {
            BedarfsArt.Prozesswaerme => new Satz("Tab_Prozesswaerme_STAMM", "Tab_Prozesstyp_STAMM",
                "Tab_Prozesswaerme", "Tab_Prozesstyp", "Z_Projekt_Prozesswaerme", "ID_Prozesswaerme"),
            BedarfsArt.Brauchwasser => new Satz("Tab_Brauchwasser_STAMM", "Tab_Brauchwassertyp_STAMM",
                "Tab_Brauchwasser", "Tab_Brauchwassertyp", "Z_Projekt_Brauchwasser", "ID_Brauchwasser"),
            BedarfsArt.Kaelte => new Satz("Tab_Kaeltebedarf_STAMM", "Tab_Kaeltetyp_STAMM",
                "Tab_Kaeltebedarf", "Tab_Kaeltetyp", "Z_Projekt_Kaeltebedarf", "ID_Kaeltebedarf"),
            BedarfsArt.Stromverbraucher => new Satz("Tab_Stromverbraucher_STAMM", "Tab_Stromverbrauchertyp_STAMM",
                "Tab_Stromverbraucher", "Tab_Stromverbrauchertyp", "Z_Projekt_Stromverbraucher", "ID_Stromverbraucher"),
            _ => throw new ArgumentOutOfRangeException(nameof(art), art, null)
        };

        /// <summary>
        /// Die Projekttabellen einer Bedarfsart: Kopf der Projektkopie, ihre Tagestypkurven,
        /// die Zuordnungen und die Spalte, mit der Kurven und Zuordnungen auf die Kopie zeigen.
        /// </summary>
        public static (string, string, string, string) ProjektTabellen(BedarfsArt art)
        {
            var t = Tabellen(art);
            return (t.Kopie, t.TypKopie, t.Zuordnung, t.Bezug);
        }

        /// <summary>Die Kopftabelle des Katalogs einer Bedarfsart.</summary>
        public static string KopfTabelle(BedarfsArt art) => Tabellen(art).Stamm;

        /// <summary>Der Typkatalog einer Bedarfsart und die Spalte mit dem Typnamen.</summary>
        public static (string, string) TypKatalog(BedarfsArt art) => (Tabellen(art).TypStamm, "Bezeichner");

        /// <summary>
        /// Löscht eine Projektkopie mit ihren Tagestypkurven im laufenden Vorgang. Zeilen eines
        /// anderen Projekts bleiben stehen.
        /// </summary>
        public static void KopieLoeschen(DbVorgang v, BedarfsArt art, int idKopie, int idProjekt)
        {
            if (v == null || idKopie <= 0 || idProjekt <= 0) return;
            var t = Tabellen(art);
            // The curves go first, so no curve is left pointing at a deleted head.
            if (DataRepository.TabelleVorhanden(t.TypKopie))
                v.Ausfuehren("DELETE FROM " + Q(t.TypKopie) + " WHERE " + Q(t.Bezug) + " = ? AND \"ID_Projekt\" = ?",
                    new DbParam("@kopie", idKopie), new DbParam("@proj", idProjekt));
            if (DataRepository.TabelleVorhanden(t.Kopie))
                v.Ausfuehren("DELETE FROM " + Q(t.Kopie) + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                    new DbParam("@kopie", idKopie), new DbParam("@proj", idProjekt));
        }

        /// <summary>
        /// Eine Projektkopie des Katalogeintrags <paramref name="bezeichner"/>, die noch genau dem
        /// Katalog entspricht (Kopf und Tagestypkurven) und darum von einer weiteren Zuordnung
        /// mitbenutzt werden kann; 0, wenn es keine gibt.
        /// </summary>
        public static int WiederverwendbareKopie(BedarfsArt art, string bezeichner, int idProjekt)
        {
            var t = Tabellen(art);
            if (string.IsNullOrEmpty(bezeichner) || idProjekt <= 0
                || !DataRepository.TabelleVorhanden(t.Stamm) || !DataRepository.TabelleVorhanden(t.Kopie))
                return 0;
            DataTable stamm = DataRepository.GetDataTable(
                "SELECT * FROM " + Q(t.Stamm) + " WHERE \"Bezeichner\" = ? ORDER BY \"ID\"", new DbParam("@bez", bezeichner));
            if (stamm == null || stamm.Rows.Count == 0) return 0;
            DataRow s = stamm.Rows[0];
            DataTable kopien = DataRepository.GetDataTable(
                "SELECT * FROM " + Q(t.Kopie) + " WHERE \"Bezeichner\" = ? AND \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("@bez", bezeichner), new DbParam("@proj", idProjekt));
            if (kopien == null || kopien.Rows.Count == 0) return 0;

            string typ = Text(s, "Typ");
            DataTable typStamm = typ.Length > 0 && DataRepository.TabelleVorhanden(t.TypStamm)
                ? DataRepository.GetDataTable("SELECT * FROM " + Q(t.TypStamm) + " WHERE \"Bezeichner\" = ? ORDER BY \"ID\"",
                    new DbParam("@typ", typ))
                : null;
            foreach (DataRow k in kopien.Rows)
            {
                // A copy that names another catalogue entry as its origin is never shared.
                if (k.Table.Columns.Contains("ID_Stamm") && k["ID_Stamm"] != DBNull.Value
                    && Convert.ToInt64(k["ID_Stamm"], CultureInfo.InvariantCulture)
                        != Convert.ToInt64(s["ID"], CultureInfo.InvariantCulture))
                    continue;
                if (!KopfGleich(s, k)) continue;
                int id = Convert.ToInt32(k["ID"], CultureInfo.InvariantCulture);
                if (!KurvenGleich(t, typStamm, id, idProjekt)) continue;
                return id;
            }
            return 0;
        }

        /// <summary>Die Kopffelder, die eine Kopie aus dem Katalog übernimmt.</summary>
        private static readonly string[] KOPFFELDER = new[] { "Typ", "Beschreibung", "Vorlauf", "Ruecklauf" }
            .Concat(Enumerable.Range(1, 12).Select(i => "Monat_" + i.ToString(CultureInfo.InvariantCulture))).ToArray();

        private static bool KopfGleich(DataRow stamm, DataRow kopie)
        {
            foreach (string feld in KOPFFELDER)
            {
                // Only fields both tables carry are compared.
                if (!stamm.Table.Columns.Contains(feld) || !kopie.Table.Columns.Contains(feld)) continue;
                if (!WertGleich(stamm[feld], kopie[feld])) return false;
            }
            return true;
        }

        /// <summary>
        /// Gleich, wenn die Kopie so viele Kurven trägt wie der Typkatalog und jede ihrer
        /// Stundenspalten dem Katalog in der Reihenfolge der IDs entspricht.
        /// </summary>
        private static bool KurvenGleich(Satz t, DataTable typStamm, int idKopie, int idProjekt)
        {
            int soll = typStamm?.Rows.Count ?? 0;
            if (!DataRepository.TabelleVorhanden(t.TypKopie)) return soll == 0;
            DataTable ist = DataRepository.GetDataTable(
                "SELECT * FROM " + Q(t.TypKopie) + " WHERE " + Q(t.Bezug) + " = ? AND \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("@kopie", idKopie), new DbParam("@proj", idProjekt));
            int anzahl = ist?.Rows.Count ?? 0;
            if (anzahl != soll) return false;
            if (soll == 0) return true;
            var spalten = typStamm.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                .Where(c => int.TryParse(c, out _) && ist.Columns.Contains(c)).ToList();
            for (int i = 0; i < soll; i++)
                foreach (string c in spalten)
                    if (!WertGleich(typStamm.Rows[i][c], ist.Rows[i][c])) return false;
            return true;
        }

        /// <summary>
        /// NULL gleicht nur NULL; Zahlen gelten bis 1e-9 als gleich, Texte nach dem Trimmen.
        /// </summary>
        private static bool WertGleich(object a, object b)
        {
            bool leerA = a == null || a == DBNull.Value, leerB = b == null || b == DBNull.Value;
            if (leerA || leerB) return leerA && leerB;
            if (a is string || b is string)
                return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture)?.Trim(),
                    Convert.ToString(b, CultureInfo.InvariantCulture)?.Trim(), StringComparison.Ordinal);
            return Math.Abs(Convert.ToDouble(a, CultureInfo.InvariantCulture) - Convert.ToDouble(b, CultureInfo.InvariantCulture)) <= 1e-9;
        }

        private static string Text(DataRow r, string spalte) =>
            r.Table.Columns.Contains(spalte) && r[spalte] != DBNull.Value
                ? (Convert.ToString(r[spalte], CultureInfo.InvariantCulture) ?? "").Trim() : "";

        private static string Q(string s) => "\"" + s + "\"";
    }
}
