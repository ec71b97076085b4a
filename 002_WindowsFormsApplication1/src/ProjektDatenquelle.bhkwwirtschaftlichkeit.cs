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

        /// <summary>Ergänzt die Anlagen um ihre gespeicherten KWKG-Angaben und Steuerwahlen (<see cref="PreisbestandteilSchema.STEUERWAHL"/>).</summary>
        private static void KwkgAngabenLesen(IEnumerable<KwkgAnlagenAngabe> anlagen)
        {
            if (PreisbestandteilSchema.SteuerwahlVorhanden(WirtschaftlichkeitVorgabenSchema.BHKW))
                foreach (KwkgAnlagenAngabe a in anlagen)
                    foreach (DataRow r in DataRepository.GetDataTable("SELECT \"Energiesteuer_Wahl\", \"Aufteilung_Methode\" FROM \"Tab_BHKW\" WHERE \"ID\" = ?",
                                 new DbParam("?", a.IdBhkw)).Rows)
                        (a.EnergiesteuerWahl, a.AufteilungMethode) = (Text(r[0]), Text(r[1]));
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

        /// <summary>Schreibt die KWKG-Angaben und Steuerwahlen einer Anlage an ihr BHKW; <c>false</c> ohne die Spalten oder ohne BHKW.</summary>
        internal static bool KwkgAngabeSpeichern(KwkgAnlagenAngabe a)
        {
            if (a == null || a.IdBhkw <= 0 || !KwkgSpaltenVorhanden()) return false;
            if (PreisbestandteilSchema.SteuerwahlVorhanden(WirtschaftlichkeitVorgabenSchema.BHKW))
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_BHKW\" SET \"Energiesteuer_Wahl\" = ?, \"Aufteilung_Methode\" = ? WHERE \"ID\" = ?",
                    new DbParam("?", a.EnergiesteuerWahl ?? ""), new DbParam("?", a.AufteilungMethode ?? ""), new DbParam("?", a.IdBhkw));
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

        /// <summary>Die KWKG-Angaben der BHKW des Projekts je <c>ID_BHKW</c> (<see cref="BhkwDaten"/>), einmal gelesen
        /// für Erlöse und Steuern.</summary>
        private static Dictionary<int, KwkgAnlagenAngabe> BhkwAnlagenangaben(int idProjekt)
        {
            var anlagen = new Dictionary<int, KwkgAnlagenAngabe>();
            foreach (KwkgAnlagenAngabe a in new ProjektDatenquelle().BhkwDaten(idProjekt)?.Anlagen ?? new List<KwkgAnlagenAngabe>()) anlagen[a.IdBhkw] = a;
            return anlagen;
        }

        /// <summary>
        /// Die Erlöse der BHKW eines Ergebnisses: die Module, ihre Stunden und der Einspeiseerlös KWK
        /// des ersten Jahres kommen an das Ergebnis, der KWKG-Zuschlag je Jahr (Länge
        /// <paramref name="laenge"/>) ist der Rückgabewert. Die Einspeisung des BHKW
        /// (<c>Tab_ErgebnisBHKW.Stromeinspeisung</c>) verteilt sich im Verhältnis ihrer Erzeugung
        /// auf die Module; der Rest ist Eigenverbrauch. Die vergüteten Stunden je Jahr
        /// (<see cref="KwkgJahresbetrag.VerguetetH"/>) zählen gegen das Kontingent; ist es
        /// aufgebraucht, endet der Zuschlag.
        /// </summary>
        private static double[] BhkwErloese(IReadOnlyDictionary<int, KwkgAnlagenAngabe> anlagen, WirtschaftlichkeitErgebnis e, WirtschaftlichkeitParameter p, int laenge)
        {
            var kwkgJeJahr = new double[laenge];
            if (e.IdErgebnis <= 0) return kwkgJeJahr;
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

        /// <summary>
        /// Die Steuern der BHKW eines Ergebnisses (<see cref="SteuerRechner"/>) mit den Wahlen der Vorgaben und
        /// je Anlage (leer: die des Projekts): je Modul Strom und Wärme und sein Anteil daran am Brennstoff der BHKW
        /// (<c>Tab_ErgebnisBHKW.Gasverbrauch</c>), der selbst genutzte KWK-Strom (<see cref="BhkwErloese"/>) und der
        /// Netzbezug der Wärmeerzeuger; Sätze aus dem Gesetzeskatalog im Jahr der Inbetriebnahme. Die Beträge des
        /// ersten Jahres, Nachweise, Vorschau und Herkunft kommen an das Ergebnis; Energiesteuer-Entlastung,
        /// Stromsteuer-Entlastung und, als Erlös gebucht, die Stromsteuerbefreiung laufen als Reihen
        /// (<c>ENERGIESTEUER_GUTSCHRIFT</c>, <c>STROMSTEUER_ENTLASTUNG</c>, <c>STROMSTEUER_BEFREIUNG</c>) in gleicher Höhe je
        /// Jahr durch das Zahlungsbild; ihre Summe je Jahr ist der Rückgabewert.
        /// </summary>
        private static double[] BhkwSteuern(IReadOnlyDictionary<int, KwkgAnlagenAngabe> anlagen, WirtschaftlichkeitErgebnis e, WirtschaftlichkeitParameter p, Energierechnung energie,
            KapitalwertRechner.Zahlungsbild bild)
        {
            var summe = new double[bild.NominalReihe.Length];
            if (e.IdErgebnis <= 0 || e.KwkgModule.Count == 0) return summe;
            DataTable module = DataRepository.GetDataTable(
                "SELECT a.\"Bezeichner\", a.\"ID_BHKW\", m.\"Stromproduktion\", m.\"Waermeproduktion\" FROM \"Tab_ErgebnisBHKWModul\" m "
                + "INNER JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = m.\"ID_Anlage\" WHERE m.\"ID_Ergebnis\" = ? ORDER BY m.\"ID\"",
                new DbParam("?", e.IdErgebnis));
            double brennstoff = Zahl(DataRepository.ExecuteScalar(
                "SELECT SUM(IFNULL(\"Gasverbrauch\", 0)) FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", e.IdErgebnis))) ?? 0.0;
            double erzeugung = module.Rows.Cast<DataRow>().Sum(r => (Zahl(r[2]) ?? 0.0) + (Zahl(r[3]) ?? 0.0));
            var ein = new SteuerEingabe
            {
                RaeumlicherZusammenhang = p.RaeumlicherZusammenhang,
                HocheffizienzNachweis = p.HocheffizienzNachweis,
                JahresnutzungsgradProzent = p.Jahresnutzungsgrad,
                KwkEigenMWh = e.KwkgModule.Sum(m => m.EigenMWh),
                NetzbezugMWh = Math.Max(0.0, energie.WaermestromMWh - energie.PvEigenMWh - energie.BhkwEigenMWh),
                Unternehmensart = p.Unternehmensart,
                EnergiesteuerWahl = p.EnergiesteuerWahl,
                AufteilungMethode = p.AufteilungMethode,
            };
            foreach (DataRow r in module.Rows)
            {
                anlagen.TryGetValue(Ganz(r[1]), out KwkgAnlagenAngabe? a);
                double strom = Zahl(r[2]) ?? 0.0, waerme = Zahl(r[3]) ?? 0.0;
                var s = new SteuerAnlage
                {
                    Bezeichner = a?.Bezeichner ?? Text(r[0]),
                    PelKW = a?.PelKW ?? 0.0,
                    StromMWh = strom,
                    WaermeMWh = waerme,
                    BrennstoffMWh = erzeugung > 0 ? brennstoff * (strom + waerme) / erzeugung : 0.0,
                    EnergiesteuerWahl = a?.EnergiesteuerWahl ?? "",
                    AufteilungMethode = a?.AufteilungMethode ?? "",
                };
                SteuerRechner.Schluessel(s, a?.Heizoel ?? false);
                ein.Anlagen.Add(s);
            }
            var herkunft = new List<GesetzParameter>();
            SteuerErgebnis st = SteuerRechner.Rechne(ein, new GesetzKatalog().Fuer, p.KwkgInbetriebnahme?.Year ?? DateTime.Now.Year, e.EnergiesteuerVorschau, herkunft);
            e.EnergiesteuerJahr1 = st.EnergiesteuerEur;
            e.Energiesteuer53Jahr1 = st.Energiesteuer53Eur;
            e.Energiesteuer54Jahr1 = st.Energiesteuer54Eur;
            e.Energiesteuer54SockelJahr1 = st.Energiesteuer54SockelEur;
            e.EnergiesteuerAufgeteilt = ein.Anlagen.Any(a => (a.AufteilungMethode is { Length: > 0 } m ? m : ein.AufteilungMethode) == "ENERGETISCH");
            e.EnergiesteuerNachweise.AddRange(st.EnergiesteuerNachweise);
            e.StromsteuerBefreiungJahr1 = st.StromsteuerBefreiungEur;
            e.StromsteuerBefreiungAlsErloes = p.StromsteuerBefreiungAlsErloes;
            e.StromsteuerEntlastungJahr1 = st.StromsteuerEntlastungEur;
            e.ProduzierendesGewerbe = p.Unternehmensart == "PROD_GEWERBE";
            e.SteuerHerkunft = SteuerRechner.Herkunft(herkunft, CultureInfo.CurrentCulture);
            foreach (var (name, betrag) in new[]
                     {
                         ("ENERGIESTEUER_GUTSCHRIFT", st.EnergiesteuerEur), ("STROMSTEUER_ENTLASTUNG", st.StromsteuerEntlastungEur),
                         ("STROMSTEUER_BEFREIUNG", p.StromsteuerBefreiungAlsErloes ? st.StromsteuerBefreiungEur : 0.0),
                     })
            {
                if (betrag == 0) continue;
                var werte = new double[summe.Length];
                for (int t = 1; t < werte.Length; t++) summe[t] += werte[t] = betrag;
                bild.Reihen.Add(new KapitalwertRechner.ErloesReihe(name, werte));
            }
            return summe;
        }
    }
}
