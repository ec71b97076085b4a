using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Erlöse der PV-Einspeisung über die Jahre je Vermarktungsform: Einspeisevergütung
    /// (anzulegender Wert abzüglich des Abschlags), Marktprämie (Marktwert, mindestens der
    /// anzulegende Wert, abzüglich des Direktvermarktungsentgelts), sonstige Direktvermarktung
    /// (PPA-Festpreis oder Marktwert mit Aufschlag) oder keine. Die Vergütung läuft 20 Jahre nach
    /// dem Inbetriebnahmejahr; danach zählt der Marktwert. § 51 EEG nimmt den Anteil der Stunden
    /// negativer Preise aus der Vergütung, § 51a hängt ihn ans Ende an; die 60-%-Kappung kappt die
    /// stündliche Einspeisung. Die Einspeisung fällt mit der Degradation.
    /// </summary>
    public static class PvErloesRechner
    {
        /// <summary>Ab diesem Inbetriebnahmetag gilt § 51 EEG in der Fassung des Solarspitzengesetzes.</summary>
        public static readonly DateTime Par51Stichtag = new DateTime(2025, 2, 25);

        /// <summary>Die Dauer der Vergütung in Jahren nach dem Inbetriebnahmejahr.</summary>
        internal const int VERGUETUNGSJAHRE = 20;

        /// <param name="einspeisungStunden">Stündliche Einspeisung in kWh; <c>null</c> ohne Reihe.</param>
        /// <param name="spotpreise">Stündliche Spotpreise in ct/kWh zur Reihe; <c>null</c> ohne.</param>
        /// <param name="jahresmarktwert">Der Jahresmarktwert Solar in ct/kWh je Jahr.</param>
        /// <param name="eigenverbrauchKwh">Der selbst verbrauchte PV-Strom im ersten Jahr.</param>
        public static PvErloesErgebnis Rechne(ProjektPhotovoltaikModel m, double kwpRechnerisch, double einspeisungMWh,
            double[] einspeisungStunden, double[] spotpreise, int jahre,
            Func<string, int, double?> katalog, Func<int, double?> jahresmarktwert, CultureInfo kultur,
            double eigenverbrauchKwh, double strompreisEurKwh)
        {
            m = m ?? new ProjektPhotovoltaikModel();
            CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
            int n = Math.Max(1, jahre);
            int jahr0 = m.Inbetriebnahme > DateTime.MinValue ? m.Inbetriebnahme.Year : DateTime.Now.Year;
            double? Wert(string schluessel) => katalog == null ? null : katalog(schluessel, jahr0);
            PvErloesErgebnis e = new PvErloesErgebnis
            {
                JeJahr = new double[n],
                SatzJeJahrCt = new double[n],
                Kwp = m.KwpOverride ?? kwpRechnerisch,
                EinspeisungMWh = einspeisungMWh,
                Vermarktungsform = String.IsNullOrEmpty(m.Vermarktungsform) ? "PV_EV" : m.Vermarktungsform,
                DegradationProzent = m.Degradation ?? 0d,
                LetztesVerguetungsjahr = jahr0 + VERGUETUNGSJAHRE,
            };
            EegSatzErgebnis satz = EegSatzRechner.AnzulegenderWert(Math.Max(0.001, e.Kwp), m.Inbetriebnahme, m.Einspeiseart, katalog, k);
            e.AwMixCt = m.AwOverride ?? satz.AwMixCt;
            e.EvCt = Math.Max(0d, e.AwMixCt - (Wert("EEG_EV_ABSCHLAG") ?? 0.4));
            e.Unvollstaendig = satz.Unvollstaendig && m.AwOverride == null;

            // § 51: explicit choice, else only for plants from the cut-off date, at or above the
            // limit always, below it from the year after the smart meter.
            bool neu = m.Inbetriebnahme >= Par51Stichtag;
            double grenze51 = Wert("EEG_51_GRENZE_KW") ?? 100d;
            double anteil = Ausfallanteil(m.AusfallanteilProzent, einspeisungStunden, spotpreise, out bool gemessen);
            e.AusfallGemessen = gemessen;
            e.AusfallanteilProzent = anteil * 100d;

            // 60 % capping: explicit choice, else with feed-in tariff and no smart meter.
            e.KappungAngewendet = m.Kappung60_Anwenden ?? (e.Vermarktungsform == "PV_EV" && m.IMSys_Einbaujahr == null);
            double kappungsanteil = 0d;
            if (e.KappungAngewendet && einspeisungStunden != null && e.Kwp > 0d)
            {
                double gekappt = 0d, summe = 0d;
                foreach (double h in einspeisungStunden)
                {
                    summe += Math.Max(0d, h);
                    gekappt += Math.Max(0d, h - 0.6 * e.Kwp);
                }
                e.KappungsverlustKwh = gekappt;
                kappungsanteil = summe > 0d ? gekappt / summe : 0d;
            }

            double d = Math.Max(0d, e.DegradationProzent) / 100d;
            for (int j = 0; j < n; j++)
            {
                int jahr = jahr0 + j;
                double faktor = Math.Pow(1d - d, j);
                double kwh = einspeisungMWh * 1000d * faktor * (1d - kappungsanteil);
                double? mw = jahresmarktwert == null ? null : jahresmarktwert(jahr);
                bool verguetet = jahr <= e.LetztesVerguetungsjahr;
                double ct = SatzImJahr(m, e, verguetet, mw);
                if (mw == null && e.Vermarktungsform != "PV_EV" && e.Vermarktungsform != "PV_KEINE") { e.Unvollstaendig = true; }
                bool par51 = verguetet && (m.Par51_Anwenden ?? (neu && (e.Kwp >= grenze51
                    || (m.IMSys_Einbaujahr is int einbau && jahr > einbau))));
                double ausfallKwh = par51 && e.Vermarktungsform != "PV_KEINE" ? kwh * anteil : 0d;
                if (par51) { e.Par51Angewendet = true; }
                e.SatzJeJahrCt[j] = ct;
                e.JeJahr[j] = (kwh - ausfallKwh) * ct / 100d;
                e.VerguetungsausfallKwh += ausfallKwh;
                e.VerguetungsausfallEur += ausfallKwh * ct / 100d;
                if (j == 0 && e.Vermarktungsform == "PV_MARKTPRAEMIE" && mw.HasValue)
                {
                    e.MarktpraemieEurJahr1 = Math.Max(0d, e.AwMixCt - mw.Value) * kwh / 100d;
                }
                e.MehrbezugDurchDegradationEur += Math.Max(0d, eigenverbrauchKwh) * (1d - faktor) * Math.Max(0d, strompreisEurKwh);
            }
            // § 51a: the lost remuneration is paid after the end of the period.
            if (m.Par51a_Kompensieren) { e.Kompensation51aEur = e.VerguetungsausfallEur; }
            e.SatzJahr1Ct = e.SatzJeJahrCt[0];
            e.Herleitung = satz.Herleitung;
            return e;
        }

        /// <summary>Der Satz eines Jahres in ct/kWh nach der Vermarktungsform.</summary>
        internal static double SatzImJahr(ProjektPhotovoltaikModel m, PvErloesErgebnis e, bool verguetet, double? marktwertCt)
        {
            double mw = marktwertCt ?? 0d;
            switch (e.Vermarktungsform)
            {
                case "PV_KEINE":
                    return 0d;
                case "PV_MARKTPRAEMIE":
                    return Math.Max(0d, (verguetet ? Math.Max(e.AwMixCt, mw) : mw) - (m.DvEntgelt ?? 0d));
                case "PV_SONSTIGE_DV":
                    return Math.Max(0d, m.PpaPreis ?? (mw + (m.PpaSpotAufschlag ?? 0d)));
                default:
                    return verguetet ? e.EvCt : mw;
            }
        }

        /// <summary>
        /// Der Anteil der Einspeisung ohne Vergütung (0…1): der eingegebene Prozentsatz, sonst aus
        /// den Reihen der Anteil der Einspeisung in Stunden mit negativem Preis, sonst 0.
        /// </summary>
        internal static double Ausfallanteil(double? prozent, double[] einspeisung, double[] preise, out bool gemessen)
        {
            gemessen = false;
            if (prozent.HasValue) { return Math.Min(1d, Math.Max(0d, prozent.Value / 100d)); }
            if (einspeisung == null || preise == null) { return 0d; }
            double summe = 0d, negativ = 0d;
            for (int h = 0; h < Math.Min(einspeisung.Length, preise.Length); h++)
            {
                double kwh = Math.Max(0d, einspeisung[h]);
                summe += kwh;
                if (preise[h] < 0d) { negativ += kwh; }
            }
            gemessen = summe > 0d;
            return summe > 0d ? negativ / summe : 0d;
        }
    }

    /// <summary>
    /// Die Kennzahlen der PV-Anlage: Stromgestehungskosten ohne und mit Finanzierung (Annuität),
    /// Eigenverbrauchsquote, Autarkiegrad, vermiedener Bezug und der Vorteil je Jahr.
    /// </summary>
    public static class PvKennzahlenRechner
    {
        public static PvKennzahlen Rechne(double erzeugungMWh, double einspeisungMWh, double bedarfMWh,
            double? evQuoteSpeicher, double? autarkieSpeicher, double? investPv, double? betriebPv,
            double zinssatz, int zeitraum, double preissteigerung, double? strompreisEurKwh,
            double[] erloesJeJahr, CultureInfo kultur)
        {
            PvKennzahlen k = new PvKennzahlen();
            double erzKwh = erzeugungMWh * 1000d;
            double evKwh = Math.Max(0d, erzeugungMWh - einspeisungMWh) * 1000d;
            k.QuotenMitSpeicher = evQuoteSpeicher.HasValue || autarkieSpeicher.HasValue;
            k.EvQuoteProzent = evQuoteSpeicher ?? (erzKwh > 0d ? evKwh / erzKwh * 100d : (double?)null);
            k.AutarkieProzent = autarkieSpeicher ?? (bedarfMWh > 0d ? Math.Min(100d, evKwh / (bedarfMWh * 1000d) * 100d) : (double?)null);
            int n = Math.Max(1, zeitraum);
            double betrieb = betriebPv ?? 0d;
            if (investPv.HasValue && erzKwh > 0d)
            {
                k.Lcoe0Ct = (investPv.Value / n + betrieb) / erzKwh * 100d;
                k.LcoeDiskCt = (investPv.Value * Annuitaetenfaktor(zinssatz / 100d, n) + betrieb) / erzKwh * 100d;
            }
            else
            {
                k.Hinweis = "Ohne Investition keine Stromgestehungskosten.";
            }
            if (strompreisEurKwh.HasValue)
            {
                k.VermiedenerBezugJahr1Eur = evKwh * strompreisEurKwh.Value;
                // Avoided purchase rises with the energy price; revenue is averaged over the years.
                double bezug = 0d;
                for (int j = 0; j < n; j++) { bezug += k.VermiedenerBezugJahr1Eur.Value * Math.Pow(1d + preissteigerung / 100d, j); }
                double erloes = 0d;
                int jahre = erloesJeJahr == null ? 0 : Math.Min(n, erloesJeJahr.Length);
                for (int j = 0; j < jahre; j++) { erloes += erloesJeJahr[j]; }
                double kapital = (investPv ?? 0d) * Annuitaetenfaktor(zinssatz / 100d, n);
                k.VorteilJeJahrEur = bezug / n + erloes / n - betrieb - kapital;
            }
            return k;
        }

        /// <summary>Die Kennzahlen als eine Zeile; fehlende als Strich.</summary>
        public static string Anzeige(PvKennzahlen k, CultureInfo kultur)
        {
            if (k == null) { return "—"; }
            CultureInfo c = kultur ?? CultureInfo.CurrentCulture;
            string Z(double? w, string format) => w.HasValue ? w.Value.ToString(format, c) : "—";
            string text = String.Format(c, "LCOE {0} / {1} ct/kWh · EV-Quote {2} % · Autarkie {3} %{4} · Vorteil {5} €/a",
                Z(k.Lcoe0Ct, "N2"), Z(k.LcoeDiskCt, "N2"), Z(k.EvQuoteProzent, "N1"), Z(k.AutarkieProzent, "N1"),
                k.QuotenMitSpeicher ? " (mit Speicher)" : "", Z(k.VorteilJeJahrEur, "N0"));
            return k.Hinweis.Length > 0 ? text + " · " + k.Hinweis : text;
        }

        /// <summary>Der Annuitätenfaktor; ohne Zins 1/n.</summary>
        internal static double Annuitaetenfaktor(double zins, int n)
        {
            if (n <= 0) { return 1d; }
            if (Math.Abs(zins) < 1e-12) { return 1d / n; }
            double q = Math.Pow(1d + zins, n);
            return zins * q / (q - 1d);
        }
    }
}
