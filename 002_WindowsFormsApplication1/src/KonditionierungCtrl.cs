using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest die Konditionierungskalender eines Eigners (Gebäude oder Zone) aus
    /// <c>Tab_Konditionierungskalender</c> mit ihren Regeln aus <c>Tab_Konditionierungsperiode</c>.
    /// Eine Angabe steht als Woche (168 Werte, durch Semikolon getrennt, leer oder NaN: aus), als
    /// fester Wert oder gar nicht (abgeschaltet).
    /// </summary>
    public sealed class KonditionierungCtrl
    {
        /// <summary>Wem Kalender gehören: einem Gebäude (ohne Zone) oder einer Zone.</summary>
        public sealed record Eigner(int? IdGebaeude, long? IdZone)
        {
            /// <summary>Das Gebäude selbst, ohne Zone.</summary>
            public static Eigner Gebaeude(int idGebaeude) => new(idGebaeude, null);
        }

        /// <summary>
        /// Die Kalender des Eigners je Größe; <paramref name="nutzung"/> ist die erste nicht leere
        /// Nutzung der Kalender (nach ID), sonst <c>null</c>. Ein Kalender, dessen Größe oder
        /// Grundangabe sich nicht lesen lässt, fehlt; ebenso eine nicht lesbare Regel. Bei
        /// mehreren Kalendern einer Größe gilt der erste.
        /// </summary>
        public Dictionary<Konditionierungsgroesse, Konditionierungskalender> Kalender(Eigner eigner, out string nutzung)
        {
            nutzung = null;
            var kalender = new Dictionary<Konditionierungsgroesse, Konditionierungskalender>();
            if (eigner == null || !DataRepository.TabelleVorhanden("Tab_Konditionierungskalender")) return kalender;
            DataTable t = eigner.IdZone is long zone
                ? DataRepository.GetDataTable("SELECT * FROM \"Tab_Konditionierungskalender\" WHERE \"ID_Zone\" = ? ORDER BY \"ID\"",
                    new DbParam("@z", zone))
                : DataRepository.GetDataTable("SELECT * FROM \"Tab_Konditionierungskalender\" WHERE \"ID_Gebaeude\" = ? "
                    + "AND \"ID_Zone\" IS NULL ORDER BY \"ID\"", new DbParam("@g", eigner.IdGebaeude ?? 0));
            foreach (DataRow r in t.Rows)
            {
                if (nutzung == null && Text(r, "Nutzung") is string n && n.Trim().Length > 0) nutzung = n;
                if (!Enum.TryParse(Text(r, "Groesse")?.Trim(), true, out Konditionierungsgroesse g)
                    || !Enum.IsDefined(typeof(Konditionierungsgroesse), g) || kalender.ContainsKey(g))
                    continue;
                Kalenderangabe grund = Angabe(r);
                if (grund == null) continue;
                kalender[g] = new Konditionierungskalender(g, grund, Zahl(r, "Nennwert"),
                    Regeln(Convert.ToInt64(r["ID"], CultureInfo.InvariantCulture)));
            }
            return kalender;
        }

        /// <summary>Die lesbaren Regeln eines Kalenders; ohne Rang zählt die Reihenfolge, ein doppelter Rang fällt weg.</summary>
        private static List<Kalenderregel> Regeln(long idKalender)
        {
            var regeln = new List<Kalenderregel>();
            if (!DataRepository.TabelleVorhanden("Tab_Konditionierungsperiode")) return regeln;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Konditionierungsperiode\" WHERE \"ID_Kalender\" = ? ORDER BY \"ID\"",
                new DbParam("@k", idKalender));
            int stelle = 0;
            foreach (DataRow r in t.Rows)
            {
                stelle++;
                int rang = Zahl(r, "Rang") is double d ? (int)d : stelle;
                Kalenderangabe angabe = Angabe(r);
                if (angabe == null || regeln.Any(x => x.Rang == rang)) continue;
                string regel = Text(r, "Feiertagsregel");
                if (!string.IsNullOrWhiteSpace(regel))
                {
                    regeln.Add(Kalenderregel.Feiertag(rang, Text(r, "Bezeichner"), regel, angabe));
                    continue;
                }
                if (Zahl(r, "Beginn") is not double b || Zahl(r, "Ende") is not double e
                    || b < 1 || b > 365 || e < 1 || e > 365)
                    continue;
                regeln.Add(Kalenderregel.Zeitraum(rang, Text(r, "Art")?.Trim() ?? "ZEITRAUM", Text(r, "Bezeichner"),
                    (int)b, (int)e, angabe));
            }
            return regeln;
        }

        /// <summary>Die Angabe einer Zeile: ihre Woche, sonst ihr Wert, sonst abgeschaltet; <c>null</c> bei einer unlesbaren Woche.</summary>
        private static Kalenderangabe Angabe(DataRow r)
        {
            string woche = Text(r, "Woche");
            if (!string.IsNullOrWhiteSpace(woche))
            {
                string[] teile = woche.Split(';');
                if (teile.Length != Kalenderwoche.LAENGE) return null;
                var werte = new double[Kalenderwoche.LAENGE];
                for (int i = 0; i < teile.Length; i++)
                {
                    string x = teile[i].Trim();
                    if (x.Length == 0) werte[i] = double.NaN;
                    else if (!double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out werte[i])
                             || double.IsInfinity(werte[i]))
                        return null;
                }
                return Kalenderangabe.AusWoche(werte);
            }
            return Zahl(r, "Wert") is double w && double.IsFinite(w) ? Kalenderangabe.AusWert(w) : Kalenderangabe.Abgeschaltet;
        }

        private static string Text(DataRow r, string spalte) =>
            r.Table.Columns.Contains(spalte) && r[spalte] != DBNull.Value ? Convert.ToString(r[spalte], CultureInfo.InvariantCulture) : null;

        private static double? Zahl(DataRow r, string spalte) =>
            r.Table.Columns.Contains(spalte) && r[spalte] != DBNull.Value ? Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture) : null;
    }
}
