using System;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Speicherverschleiss d_ver im strukturierten Nachweis (Syntax v3.3 §3a Z. 5a).
    /// Herkunft vor Fallback erweitert die Herkunftskette des Faktorisierten, ohne die
    /// vorhandenen Werte zu aendern.</summary>
    internal static class Speicherverschleiss
    {
        /// <summary>
        /// Matched ordinally in IstVerschleiss, so renaming a value stops existing lines from being
        /// recognised as wear.
        /// </summary>
        internal const string HERKUNFT_LAUF = "SPEICHERVERSCHLEISS_LAUF";
        internal const string HERKUNFT_LAUF_VORGABE = "SPEICHERVERSCHLEISS_LAUF_VORGABE";

        internal static List<KostenPositionNachweis> Nachweise(VariantenDaten v)
        {
            return Nachweise(v, null, null);
        }
        internal static List<KostenPositionNachweis> Nachweise(VariantenDaten v, IList<InvestKaskade.Zeile> investitionen, Func<int, bool> cVerVorgabe)
        {
            List<KostenPositionNachweis> z = new List<KostenPositionNachweis>();
            List<ErgebnisStromspeicherModel> spl = v != null ? (v.Ergebnis != null ? v.Ergebnis.Stromspeicher : null) : null;
            if (spl == null) { return z; }
            CultureInfo kultur = CultureInfo.CurrentCulture;
            foreach (ErgebnisStromspeicherModel s in spl)
            {
                // NaN, infinite and non-positive wear costs produce no line.
                if (s == null || !Endlich(s.Verschleisskosten)) { continue; }
                if (s.Verschleisskosten <= 0d) { continue; }
                // A start of 0 or 1 leaves StartJahr null, so Buchen books the line as an
                // immediate cost.
                int start = Startjahr(s, investitionen);
                // The delegate is asked only for positive plant ids. A null delegate always yields
                // HERKUNFT_LAUF.
                bool vorgabe = cVerVorgabe != null && s.ID_Energieanlage > 0 && cVerVorgabe(s.ID_Energieanlage);
                // Menge stays null unless the full-cycle count is finite and positive. Herleitung
                // then shows the origin text instead of the cycle count.
                z.Add(new KostenPositionNachweis
                {
                    Komponente = 5,
                    Anlage = s.ID_Energieanlage,
                    Bezeichnung = String.Format(kultur, Resource.WIRT_BK_SPEICHERVERSCHLEISS, Name(s)),
                    Gruppe = "Betriebskosten VDI 2067",
                    Kostenart = "BETRIEBSGEBUNDEN",
                    Bemessung = "BETRAG",
                    Menge = (Endlich(s.Vollzyklen) && s.Vollzyklen > 0d) ? (Double?)s.Vollzyklen : null,
                    SatzHerkunft = vorgabe ? HERKUNFT_LAUF_VORGABE : HERKUNFT_LAUF,
                    BetragJahr = s.Verschleisskosten,
                    StartJahr = (start > 1) ? (Int32?)start : null,
                });
            }
            return z;
        }

        /// <summary>Einsatzjahr der dem Baender dieses Systems zurechenbaren Investitionen:
        /// beginnt kein Baender trotz vorhandener Speicher bei Jahr 1, beginnt die
        /// Energiespeicherung nicht vor Jahr 1 (E2, Betriebskosten-Laeuferzeitfunktion
        /// §4a4a). Die Gruppen-Spezifitaet des Anlageninvestitionsbaenders (B3
        /// Anlageninvest-Update 1) wird uebernommen: System-Baender zaehlen immer,
        /// nur eine konkrete Gefaessverteilung (a&lt;systemweit) mit einer erfassten
        /// Andere-Systeme-Liste zaehlt fuer ihre Anlage. Ohne Beginnjahr-Baender
        /// bleibt es bei 0 (Fallback in die Startvorschriften, VDI 6002 Abs. 3.6).</summary>
        internal static int Startjahr(ErgebnisStromspeicherModel s, IEnumerable<InvestKaskade.Zeile> investitionen)
        {
            if (s == null || investitionen == null) { return 0; }
            int? anlagenbezogen = null;
            int? beliebig = null;
            foreach (InvestKaskade.Zeile z in investitionen)
            {
                // Grants, zero amounts and components other than 5 never set a start year.
                if (z == null || z.Zuschuss || z.Betrag == 0d || z.Komponente != 5) { continue; }
                int start = (z.Start > 1) ? z.Start : 0;
                // This is the earliest start over every matching row, whichever plant it belongs
                // to. Starts of 1 or below count as 0, so rows starting in years 3 and 1 give 0.
                beliebig = Math.Min(beliebig ?? start, start);
                // Without a positive plant id only the any-plant minimum is collected.
                if (s.ID_Energieanlage <= 0) { continue; }
                if (z.Anlage == s.ID_Energieanlage || z.Anlage <= 0)
                {
                    anlagenbezogen = Math.Min(anlagenbezogen ?? start, start);
                }
            }
            // Rows for this plant or with no plant (Anlage <= 0) take precedence over the
            // any-plant minimum. With no qualifying row at all, the result is 0.
            return anlagenbezogen ?? beliebig ?? 0;
        }

        /// <summary>Die NKV-Leiste hat fuer neue Anlagen keinen eigenen d_ver-Kasten:
        /// ihr Verschleiss steht im Nachweis und fliesst mit den Uebrigen Betriebskosten
        /// ein. Laensgbloecke (BildungBetriebsTopfen) buchen am Start-/Bildungsjahr; die
        /// Zeile ueber die Laufzeit liefert das Zeitfunktionsband (BildungZeitFunktionen).</summary>
        internal static void Buchen(WirtschaftlichkeitCtrl.BetriebsTopfe topfe, List<KostenPositionNachweis> zeilen)
        {
            if (topfe == null || zeilen == null || zeilen.Count == 0) { return; }
            double sofort = 0d;
            bool hat = false;
            foreach (KostenPositionNachweis n in zeilen)
            {
                if (n == null) { continue; }
                // Lines starting after year 1 are queued as (yearly amount, start year). All
                // others are summed as immediate cost.
                if (n.StartJahr.HasValue && n.StartJahr.Value > 1)
                {
                    topfe.BetriebAbJahr.Add(new System.Collections.Generic.KeyValuePair<double, int>(n.BetragJahr, n.StartJahr.Value));
                }
                else
                {
                    sofort += n.BetragJahr;
                    hat = true;
                }
            }
            // BetriebSofort is added to, not replaced, and only when at least one immediate line
            // exists.
            if (hat) { topfe.BetriebSofort += sofort; }
        }

        /// <summary>Ohne positiven c_ver-Satz der Anlage gilt der technologieneutrale
        /// Katalogansatz c_ver = 2,5 %/Jahr als Vorgabe; die Zeile heisst dann
        /// SPEICHERVERSCHLEISS_LAUF_VORGABE, sonst bleibt es bei SPEICHERVERSCHLEISS_LAUF.</summary>
        internal static bool CVerIstVorgabe(int idAnlage)
        {
            KatalogkostensatzCtrl.Stromspeichersaetze s = SaetzeDerAnlage(idAnlage);
            // An unreadable plant gives null rates and so false. A null or non-positive
            // CVerEurProKwh counts as the default.
            return s != null && !(s.CVerEurProKwh > 0d);
        }

        /// <summary>Quelle des c_ver-Satzes im nutzerlesbaren Speicherwi-Text
        /// (KOSTEN_CVER_VORGABE): Surrogatzeile mit Satzquelle_cver = 'Position' wird
        /// wie die anderen Speichergleichungen direkt gelesen (keine Vorgabe); Art und
        /// Menge zaehlt der Lauf, nicht der Text. Leer bei unlesbarer Anlage.</summary>
        internal static string CVerLesezeile(int idAnlage, CultureInfo kultur)
        {
            KatalogkostensatzCtrl.Stromspeichersaetze s = SaetzeDerAnlage(idAnlage);
            if (s == null) { return ""; }
            CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
            string quelle;
            // An absent key leaves quelle null, which fails the 'Position' comparison.
            s.Quelle.TryGetValue("c_ver", out quelle);
            // A rate sourced from 'Position' gives empty text even without a positive c_ver.
            if (string.Equals(quelle, "Position", StringComparison.Ordinal)) { return ""; }
            return s.CVerEurProKwh.HasValue && s.CVerEurProKwh.Value > 0d
                ? ""
                : String.Format(k, Resource.KOSTEN_CVER_VORGABE, 0.025.ToString("0.0##", k));
        }

        private static KatalogkostensatzCtrl.Stromspeichersaetze SaetzeDerAnlage(int idAnlage)
        {
            if (idAnlage <= 0) { return null; }
            try
            {
                object h = DataRepository.ExecuteScalar("SELECT ID_SP FROM Tab_Energieanlagen WHERE ID = ?", new DbParam("@id", idAnlage));
                // A missing row or DBNull maps to id 0, which yields null rates.
                int idSp = (h == null || h == DBNull.Value) ? 0 : Convert.ToInt32(h, CultureInfo.InvariantCulture);
                return idSp > 0 ? KatalogkostensatzCtrl.Stromspeicher("Tab_Stromspeicher", idSp, idAnlage) : null;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { return null; }
        }

        internal static double Summe(IEnumerable<KostenPositionNachweis> zeilen)
        {
            double s = 0d;
            if (zeilen != null) { foreach (KostenPositionNachweis n in zeilen) { if (n != null) { s += n.BetragJahr; } } }
            return s;
        }

        internal static bool IstVerschleiss(KostenPositionNachweis n)
        {
            // Both origin constants mark a wear line, so NachweiseIn, SummeIn and Herleitung all
            // depend on these exact strings.
            return n != null && (String.Equals(n.SatzHerkunft, HERKUNFT_LAUF, StringComparison.Ordinal) || String.Equals(n.SatzHerkunft, HERKUNFT_LAUF_VORGABE, StringComparison.Ordinal));
        }

        /// <summary>Die d_ver-Zeilen eines Wirtschaftlichkeitsergebnisses.</summary>
        internal static List<KostenPositionNachweis> NachweiseIn(WirtschaftlichkeitErgebnis e)
        {
            List<KostenPositionNachweis> z = new List<KostenPositionNachweis>();
            if (e == null || e.Betriebskosten == null) { return z; }
            foreach (KostenPositionNachweis n in e.Betriebskosten)
            {
                if (IstVerschleiss(n)) { z.Add(n); }
            }
            return z;
        }

        internal static double? SummeIn(WirtschaftlichkeitErgebnis e)
        {
            List<KostenPositionNachweis> z = NachweiseIn(e);
            if (z.Count == 0) { return null; }
            double s = 0d;
            // Only lines running in the first year are summed. Null means there are no wear lines,
            // while 0 means lines exist but all start later.
            foreach (KostenPositionNachweis n in z) { if (WirtschaftlichkeitZeilen.LaeuftImErstenJahr(n)) { s += n.BetragJahr; } }
            return s;
        }

        /// <summary>Ein-Zeilen-Herleitung fuer das Herkunftsfenster (D14.18b.2 Update 3:
        /// eine Verschleisszeile → deren Herleitung; mehrere → Positionsname je Zeile).</summary>
        internal static string HerleitungIn(WirtschaftlichkeitErgebnis e, CultureInfo kultur)
        {
            List<KostenPositionNachweis> z = NachweiseIn(e);
            if (z.Count == 0) { return ""; }
            CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
            // A single line gets its derivation alone. Several lines get "name: derivation" joined
            // with "; ".
            if (z.Count == 1) { return WirtschaftlichkeitZeilen.HerleitungZeile(z[0], k); }
            List<string> teile = new List<string>();
            foreach (KostenPositionNachweis n in z) { teile.Add(n.Bezeichnung + ": " + WirtschaftlichkeitZeilen.HerleitungZeile(n, k)); }
            return String.Join("; ", teile);
        }

        internal static string Herleitung(KostenPositionNachweis n, CultureInfo kultur)
        {
            if (!IstVerschleiss(n)) { return ""; }
            CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
            string basis = n.Menge.HasValue
                ? String.Format(k, Resource.WIRT_SPEICHERVERSCHLEISS_HERLEITUNG, n.Menge.Value.ToString("N1", k))
                : Resource.WIRT_SPEICHERVERSCHLEISS_HERKUNFT;
            return String.Equals(n.SatzHerkunft, HERKUNFT_LAUF_VORGABE, StringComparison.Ordinal)
                ? basis + " · " + String.Format(k, Resource.WIRT_SPEICHERVERSCHLEISS_VORGABE, 0.025.ToString("0.0##", k))
                : basis;
        }

        private static string Name(ErgebnisStromspeicherModel s)
        {
            return (!String.IsNullOrWhiteSpace(s.Bezeichner)) ? s.Bezeichner : Resource.WIRT_SPEICHERVERSCHLEISS_OHNE_NAME;
        }

        private static bool Endlich(double x)
        {
            return !Double.IsNaN(x) && !Double.IsInfinity(x);
        }
    }
}
