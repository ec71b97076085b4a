using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Energie- und Stromsteuer der BHKW eines Laufs (<see cref="SteuerEingabe"/> →
    /// <see cref="SteuerErgebnis"/>) mit den Sätzen des Gesetzeskatalogs im Jahr.
    /// Energiesteuer je Anlage nach ihrer Wahl (leer: die des Projekts): § 53 entlastet den Brennstoff
    /// zum Vollsatz, § 53a zum Satz der KWK-Entlastung (ab einem Jahresnutzungsgrad von 70 %), § 54 zum
    /// Regelsatz abzüglich des Sockelbetrags (nur produzierendes Gewerbe, Land- und Forstwirtschaft);
    /// die Aufteilung „energetisch“ nimmt vom Brennstoff nur den Anteil von Strom (§ 53) bzw. Wärme (§ 54)
    /// an der Erzeugung, „voller Brennstoff“ den ganzen. Stromsteuer: der selbst genutzte KWK-Strom ist
    /// mit räumlichem Zusammenhang und Hocheffizienznachweis bis 2 MW befreit (§ 9 Abs. 1 Nr. 3 StromStG),
    /// der Netzbezug eines Unternehmens mit ermäßigtem Satz wird um den Unterschied zum Regelsatz entlastet
    /// (§ 9b StromStG; Sätze <see cref="StromsteueranteilAnzeige.Satz"/>).
    /// </summary>
    internal static class SteuerRechner
    {
        /// <summary>Mindest-Jahresnutzungsgrad der Entlastung nach § 53a EnergieStG in %.</summary>
        internal const double NUTZUNGSGRAD_53A = 70.0;

        /// <summary>Größte elektrische Leistung je Anlage für die Befreiung nach § 9 Abs. 1 Nr. 3 StromStG in kW.</summary>
        internal const double LEISTUNG_BEFREIUNG_KW = 2000.0;

        /// <summary>Schlüssel des Sockelbetrags nach § 54 EnergieStG in € je Jahr.</summary>
        internal const string SOCKEL_54 = "ENERGIESTEUER_54_SOCKEL";

        /// <summary>Setzt die Schlüssel der Energiesteuersätze (€/MWh) einer Anlage nach ihrem Brennstoff.</summary>
        internal static void Schluessel(SteuerAnlage a, bool heizoel)
        {
            string traeger = heizoel ? "HEIZOEL" : "ERDGAS";
            a.SchluesselSatzVoll = "ENERGIESTEUER_" + traeger;
            a.SchluesselSatz53a = "ENERGIESTEUER_53A_" + traeger;
            a.SchluesselSatz54 = "ENERGIESTEUER_54_" + traeger;
            a.Abrechnungseinheit = "MWh";
        }

        /// <summary>
        /// Was eine Anlage bei einer Wahl und Aufteilung an Energiesteuer-Entlastung brächte: Menge,
        /// Satz, Sockel, Betrag und, wo er fehlt oder gemindert ist, der Grund. Die benutzten
        /// Katalogzeilen kommen an <paramref name="herkunft"/>.
        /// </summary>
        internal static EnergiesteuerVorschauZeile Entlastung(SteuerEingabe ein, SteuerAnlage a, string wahl, string aufteilung,
            Func<string, int, GesetzParameter>? katalog, int jahr, List<GesetzParameter>? herkunft = null)
        {
            var z = new EnergiesteuerVorschauZeile { Anlage = a.Bezeichner, Wahl = wahl, Aufteilung = aufteilung, Einheit = a.Abrechnungseinheit };
            double erzeugung = a.StromMWh + a.WaermeMWh;
            bool energetisch = aufteilung == "ENERGETISCH" && erzeugung > 0;
            z.Menge = wahl == "PARAGRAF_53" && energetisch ? a.BrennstoffMWh * a.StromMWh / erzeugung
                : wahl == "PARAGRAF_54" && energetisch ? a.BrennstoffMWh * a.WaermeMWh / erzeugung
                : a.BrennstoffMWh;
            string schluessel = wahl == "PARAGRAF_53A" ? a.SchluesselSatz53a : wahl == "PARAGRAF_54" ? a.SchluesselSatz54 : a.SchluesselSatzVoll;
            GesetzParameter? satz = katalog?.Invoke(schluessel, jahr);
            if (satz?.Wert is not double s)
            {
                z.Grund = Resource.STEUER_ENERGIEST_SATZ_FEHLT;
                return z;
            }
            herkunft?.Add(satz);
            z.SatzEur = s;
            if (wahl == "PARAGRAF_53A")
            {
                double? grad = ein.JahresnutzungsgradProzent ?? (a.BrennstoffMWh > 0 ? erzeugung / a.BrennstoffMWh * 100.0 : null);
                if (grad is not double g || g < NUTZUNGSGRAD_53A)
                {
                    z.Grund = grad == null ? Resource.STEUER_ENERGIEST_53A_NUTZUNGSGRAD_FEHLT : Resource.STEUER_ENERGIEST_53A_NUTZUNGSGRAD;
                    return z;
                }
            }
            double betrag = z.Menge.Value * s;
            if (wahl == "PARAGRAF_54")
            {
                if (!Ermaessigt(ein.Unternehmensart))
                {
                    z.Grund = Resource.STEUER_ENERGIEST_54_UNTERNEHMENSART;
                    return z;
                }
                GesetzParameter? sockel = katalog?.Invoke(SOCKEL_54, jahr);
                if (sockel?.Wert is double so && so > 0)
                {
                    herkunft?.Add(sockel);
                    z.SockelEur = Math.Min(betrag, so);
                    z.Grund = Resource.STEUER_ENERGIEST_54_SOCKEL;
                }
                betrag -= z.SockelEur;
            }
            z.BetragEur = betrag;
            return z;
        }

        /// <summary>
        /// Die Steuern eines Laufs: je Anlage die Entlastung ihrer Wahl als Nachweis (§ 53 und § 53a
        /// zählen zu <see cref="SteuerErgebnis.Energiesteuer53Eur"/>), die Vorschau aller Wahlen an
        /// <paramref name="vorschau"/>, Befreiung und Entlastung der Stromsteuer; die benutzten
        /// Katalogzeilen an <paramref name="herkunft"/>.
        /// </summary>
        internal static SteuerErgebnis Rechne(SteuerEingabe ein, Func<string, int, GesetzParameter>? katalog, int jahr,
            List<EnergiesteuerVorschauZeile> vorschau, List<GesetzParameter> herkunft)
        {
            var e = new SteuerErgebnis();
            foreach (SteuerAnlage a in ein.Anlagen)
            {
                string wahl = string.IsNullOrEmpty(a.EnergiesteuerWahl) ? ein.EnergiesteuerWahl : a.EnergiesteuerWahl;
                string aufteilung = string.IsNullOrEmpty(a.AufteilungMethode) ? ein.AufteilungMethode : a.AufteilungMethode;
                foreach (var (w, auf) in new[] { ("PARAGRAF_53", "VOLLER_BRENNSTOFF"), ("PARAGRAF_53", "ENERGETISCH"), ("PARAGRAF_53A", aufteilung), ("PARAGRAF_54", aufteilung) })
                    vorschau.Add(Entlastung(ein, a, w, auf, katalog, jahr));
                if (wahl is not ("PARAGRAF_53" or "PARAGRAF_53A" or "PARAGRAF_54")) continue;
                EnergiesteuerVorschauZeile z = Entlastung(ein, a, wahl, aufteilung, katalog, jahr, herkunft);
                if (!(z.BetragEur > 0)) continue;
                e.EnergiesteuerNachweise.Add(new EnergiesteuerNachweis
                {
                    Anlage = a.Bezeichner, Paragraf = wahl.Substring("PARAGRAF_".Length), Menge = z.Menge ?? 0.0, Einheit = z.Einheit,
                    SatzEur = z.SatzEur ?? 0.0, BetragEur = z.BetragEur,
                });
                if (wahl == "PARAGRAF_54")
                {
                    e.Energiesteuer54Eur += z.BetragEur;
                    e.Energiesteuer54SockelEur += z.SockelEur;
                }
                else e.Energiesteuer53Eur += z.BetragEur;
            }
            // ct/kWh → €/MWh
            double satz = StromsteueranteilAnzeige.Satz(ein.Unternehmensart, jahr, katalog, out bool ermaessigt) * 10.0;
            if (ein.RaeumlicherZusammenhang && ein.HocheffizienzNachweis && ein.Anlagen.All(a => a.PelKW <= LEISTUNG_BEFREIUNG_KW))
                e.StromsteuerBefreiungEur = (ein.KwkEigenMWh ?? 0.0) * satz;
            if (ermaessigt)
                e.StromsteuerEntlastungEur = ein.NetzbezugMWh * (StromsteueranteilAnzeige.Satz(null, jahr, katalog, out _) * 10.0 - satz);
            foreach (string s in new[] { "STROMSTEUER_REGEL", "STROMSTEUER_REDUZIERT" })
                if ((e.StromsteuerBefreiungEur != 0 || e.StromsteuerEntlastungEur != 0) && katalog?.Invoke(s, jahr) is GesetzParameter p)
                    herkunft.Add(p);
            return e;
        }

        /// <summary>Die Herkunft der Sätze: je Katalogzeile Schlüssel, Wert mit Einheit und das Jahr, ab dem er gilt.</summary>
        internal static string Herkunft(IEnumerable<GesetzParameter> zeilen, CultureInfo kultur) =>
            string.Join(" · ", zeilen.Distinct().Select(p => string.Format(kultur, "{0} {1} {2} (ab {3})", p.Schluessel,
                p.Wert?.ToString("0.####", kultur) ?? "—", p.Einheit, p.JahrVon)));

        /// <summary>Produzierendes Gewerbe oder Land- und Forstwirtschaft.</summary>
        private static bool Ermaessigt(string unternehmensart) => unternehmensart is "PROD_GEWERBE" or "LAND_FORSTWIRTSCHAFT";
    }
}
