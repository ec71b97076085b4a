using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die BHKW-Wirtschaftlichkeit (<see cref="BhkwWirtschaftlichkeitDialog"/>): die KWKG-Angaben
    /// je BHKW in <c>Tab_BHKW</c> (<see cref="WirtschaftlichkeitVorgabenSchema"/>) und die
    /// Ergebnisse je Projekt: die Rechnung des Projekts (<see cref="Zahlungsrechnung"/>), dazu je
    /// Modul die Strommengenkette aus dem letzten Ergebnis (<see cref="KwkgModulNachweis"/>), der
    /// KWKG-Zuschlag des ersten Jahres (<see cref="KwkgJahresbetrag"/>: Sätze je Anlage, vergütete
    /// Stunden unter Jahresdeckel, Kontingent und Abschlag) und der Erlös des eingespeisten
    /// KWK-Stroms zur Einspeisevergütung KWK; beide gehen, solange das Kontingent reicht, in den
    /// Kapitalwert ein.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die KWKG-Spalten an <c>Tab_BHKW</c> in der Reihenfolge der Lese- und Schreibwege.</summary>
        private static readonly string[] KWKG_SPALTEN =
        {
            "KWKG_Stichtag", "KWKG_Inbetriebnahme", "KWKG_Anlagenart", "KWKG_Eigenstromfall", "KWKG_Satz_Einspeisung",
            "KWKG_Satz_Eigen", "KWKG_Vbh_Kontingent", "KWKG_Vbh_Jahresdeckel", "KWKG_Kostenanteil",
        };

        private static bool KwkgSpaltenVorhanden() => KWKG_SPALTEN.All(s => DataRepository.SpalteVorhanden("Tab_BHKW", s));

        /// <summary>Ergänzt die Anlagen um ihre gespeicherten KWKG-Angaben.</summary>
        private static void KwkgAngabenLesen(IEnumerable<KwkgAnlagenAngabe> anlagen)
        {
            if (!KwkgSpaltenVorhanden()) return;
            foreach (KwkgAnlagenAngabe a in anlagen)
            {
                DataTable dt = DataRepository.GetDataTable(
                    "SELECT " + string.Join(", ", KWKG_SPALTEN.Select(s => "\"" + s + "\"")) + " FROM \"Tab_BHKW\" WHERE \"ID\" = ?",
                    new DbParam("?", a.IdBhkw));
                if (dt.Rows.Count == 0) continue;
                DataRow r = dt.Rows[0];
                a.Stichtag = Datum(r[0]);
                a.Inbetriebnahme = Datum(r[1]);
                a.Anlagenart = Text(r[2]);
                a.Eigenfall = Text(r[3]);
                a.SatzEinspCt = Zahl(r[4]);
                a.SatzEigenCt = Zahl(r[5]);
                a.VbhKontingent = Zahl(r[6]);
                a.VbhDeckel = Zahl(r[7]);
                a.Kostenanteil = Zahl(r[8]);
            }
        }

        /// <summary>Schreibt die KWKG-Angaben einer Anlage an ihr BHKW; <c>false</c> ohne die Spalten oder ohne BHKW.</summary>
        internal static bool KwkgAngabeSpeichern(KwkgAnlagenAngabe a)
        {
            if (a == null || a.IdBhkw <= 0 || !KwkgSpaltenVorhanden()) return false;
            object Db(object? w) => w ?? DBNull.Value;
            string? Tag(DateTime? d) => d?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            var werte = new object[]
            {
                Db(Tag(a.Stichtag)), Db(Tag(a.Inbetriebnahme)), a.Anlagenart ?? "", a.Eigenfall ?? "", Db(a.SatzEinspCt),
                Db(a.SatzEigenCt), Db(a.VbhKontingent), Db(a.VbhDeckel), Db(a.Kostenanteil),
            };
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_BHKW\" SET " + string.Join(", ", KWKG_SPALTEN.Select(s => "\"" + s + "\" = ?")) + " WHERE \"ID\" = ?",
                werte.Select(w => new DbParam("?", w)).Append(new DbParam("?", a.IdBhkw)).ToArray()) > 0;
        }

        /// <summary>Die Ergebnisse der BHKW-Wirtschaftlichkeit je Projekt (erwartetes Szenario, <see cref="Zahlungsrechnung"/>).</summary>
        internal static IReadOnlyList<WirtschaftlichkeitErgebnis> BhkwErgebnisse(IReadOnlyList<int> projekte) =>
            (projekte ?? Array.Empty<int>()).Where(id => id > 0).Distinct()
                .Select(id => Zahlungsrechnung(id, WirtschaftlichkeitSzenario.ERWARTET).Ergebnis).ToList();

        /// <summary>
        /// Die Erlöse der BHKW eines Ergebnisses: die Module, ihre Stunden und der Einspeiseerlös KWK
        /// des ersten Jahres kommen an das Ergebnis, der KWKG-Zuschlag je Jahr (Länge
        /// <paramref name="laenge"/>) ist der Rückgabewert. Die Einspeisung des BHKW
        /// (<c>Tab_ErgebnisBHKW.Stromeinspeisung</c>) verteilt sich im Verhältnis ihrer Erzeugung
        /// auf die Module; der Rest ist Eigenverbrauch. Die vergüteten Stunden je Jahr
        /// (<see cref="KwkgJahresbetrag.VerguetetH"/>) zählen gegen das Kontingent; ist es
        /// aufgebraucht, endet der Zuschlag.
        /// </summary>
        private static double[] BhkwErloese(int idProjekt, WirtschaftlichkeitErgebnis e, WirtschaftlichkeitParameter p, int laenge)
        {
            var kwkgJeJahr = new double[laenge];
            if (e.IdErgebnis <= 0) return kwkgJeJahr;
            var anlagen = new Dictionary<int, KwkgAnlagenAngabe>();
            foreach (KwkgAnlagenAngabe a in new ProjektDatenquelle().BhkwDaten(idProjekt)?.Anlagen ?? new List<KwkgAnlagenAngabe>()) anlagen[a.IdBhkw] = a;
            DataTable module = DataRepository.GetDataTable(
                "SELECT a.\"Bezeichner\", a.\"ID_BHKW\", m.\"Stromproduktion\" FROM \"Tab_ErgebnisBHKWModul\" m "
                + "INNER JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = m.\"ID_Anlage\" WHERE m.\"ID_Ergebnis\" = ? ORDER BY m.\"ID\"",
                new DbParam("?", e.IdErgebnis));
            double einspeisung = Zahl(DataRepository.ExecuteScalar(
                "SELECT SUM(IFNULL(\"Stromeinspeisung\", 0)) FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", e.IdErgebnis))) ?? 0.0;
            double brutto = module.Rows.Cast<DataRow>().Sum(r => Zahl(r[2]) ?? 0.0);
            int jahr = p.KwkgInbetriebnahme?.Year ?? DateTime.Now.Year;
            Func<string, int, GesetzParameter> katalog = new GesetzKatalog().Fuer;
            double abschlag = KwkgJahresbetrag.Abschlag(p.KwkgAbschlagNegativ);
            foreach (DataRow r in module.Rows)
            {
                double strom = Zahl(r[2]) ?? 0.0;
                anlagen.TryGetValue(Ganz(r[1]), out KwkgAnlagenAngabe? a);
                double einsp = brutto > 0 ? einspeisung * strom / brutto : 0.0;
                double vbh = a != null && a.PelKW > 0 ? strom * 1000.0 / a.PelKW : 0.0;
                var n = new KwkgModulNachweis
                {
                    Bezeichner = a?.Bezeichner ?? Text(r[0]),
                    StromBruttoMWh = strom,
                    StromNettoMWh = strom,
                    EinspeisungMWh = einsp,
                    EigenMWh = strom - einsp,
                    VbhElektrisch = vbh,
                };
                e.KwkgModule.Add(n);
                e.KwkgVbhElektrisch += vbh;
                e.EinspeiseerloesKwkJahr += einsp * 1000.0 * (p.EinspeiseverguetungKWK ?? 0.0);
                if (a == null || !(vbh > 0)) continue;
                double deckel = a.VbhDeckel is double d && d > 0 ? d : KwkgJahresbetrag.StaffelDeckel(katalog, jahr);
                double rest = a.VbhKontingent is double k && k > 0 ? k : double.PositiveInfinity;
                double voll = KwkgJahresbetrag.Voll(n.EigenMWh, KwkgJahresbetrag.SatzEigenWirksam(a.SatzEigenCt, a.Eigenfall), n.EinspeisungMWh, a.SatzEinspCt ?? 0.0);
                for (int t = 1; t < kwkgJeJahr.Length; t++)
                {
                    double h = KwkgJahresbetrag.VerguetetH(vbh, deckel, rest, abschlag);
                    rest -= h;
                    kwkgJeJahr[t] += voll * h / vbh;
                }
            }
            e.KwkgErloesJahr1 = kwkgJeJahr.Length > 1 ? kwkgJeJahr[1] : 0.0;
            return kwkgJeJahr;
        }
    }
}
