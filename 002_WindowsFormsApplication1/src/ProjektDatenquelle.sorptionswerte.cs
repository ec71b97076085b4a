using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Sorptionswerte des Kältemaschinenkatalogs (<see cref="KaeltemaschineKatalogDialog"/>): die Abbildung
    /// zwischen dem Block der Maske (<see cref="KaeltemaschineSorptionDaten"/>) und dem Satz des Kerns
    /// (<see cref="KaeltemaschineSorptionModel"/>, Spalten von <see cref="SorptionskaelteSchema"/>) und die
    /// Lesezeilen der Sorptionsgruppe aus <see cref="KaeltemaschineSorptionCtrl"/>. Bauart, Medium und Herkunft
    /// tragen in der Maske den Platz in ihrer Textliste, im Kern den Schlüssel an derselben Stelle
    /// (<see cref="SorptionskaelteSchema.BAUARTEN"/>, <c>ANTRIEBSMEDIEN</c>, <c>HERKUENFTE</c>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Sorptionssatz des Kerns als Block der Maske; <c>null</c> bleibt <c>null</c>.</summary>
        internal static KaeltemaschineSorptionDaten? SorptionDaten(KaeltemaschineSorptionModel? s)
        {
            if (s == null) return null;
            int? Platz(IReadOnlyList<string> schluessel, string? wert)
            {
                int i = schluessel.ToList().IndexOf((wert ?? "").Trim());
                return i >= 0 ? i : null;
            }
            return new KaeltemaschineSorptionDaten
            {
                BauartIndex = Platz(SorptionskaelteSchema.BAUARTEN, s.Sorption_Bauart),
                MediumIndex = Platz(SorptionskaelteSchema.ANTRIEBSMEDIEN, s.Antriebsmedium),
                NennZeta = s.Nenn_Waermeverhaeltnis,
                NennAntrieb = s.Nenn_Antrieb_C,
                NennAntriebSpreizung = s.Nenn_Antrieb_Spreizung_K,
                NennKuehlwasser = s.Nenn_Kuehlwasser_C,
                NennKuehlwasserSpreizung = s.Nenn_Kuehlwasser_Spreizung_K,
                NennKaltwasser = s.Nenn_Kaltwasser_C,
                NennKaltwasserSpreizung = s.Nenn_Kaltwasser_Spreizung_K,
                AntriebMin = s.Antrieb_Min_C,
                AntriebMax = s.Antrieb_Max_C,
                KuehlwasserMin = s.Kuehlwasser_Min_C,
                KuehlwasserMax = s.Kuehlwasser_Max_C,
                Hilfsstrom = s.Hilfsstrom_kW,
                Anfahrverlust = s.Anfahrverlust_kWh,
                Mindestlaufzeit = s.Mindestlaufzeit_min,
                HerkunftIndex = Platz(SorptionskaelteSchema.HERKUENFTE, s.Kennlinie_Herkunft),
                Guete = s.Kennlinie_Guete,
                KennlinieA = s.Kennlinie_a,
                KennlinieE = s.Kennlinie_e,
                KennlinieSE = s.Kennlinie_sE_rel,
                KennlinieRE = s.Kennlinie_rE_rel,
                KennlinieSG = s.Kennlinie_sG_rel,
                KennlinieRG = s.Kennlinie_rG_rel,
                BrennerWirkungsgrad = s.Brenner_Wirkungsgrad,
                Punkte = s.Stuetzstellen.Where(p => p != null).Select(p => new SorptionPunktDaten
                {
                    Antrieb = p.Antrieb_C,
                    Kuehlwasser = p.Kuehlwasser_C,
                    Kaltwasser = p.Kaltwasser_C,
                    Kaelte = p.Kaelteleistung_kW,
                    Antriebswaerme = p.Antriebswaerme_kW,
                }).ToList(),
            };
        }

        /// <summary>
        /// Der Block der Maske als Sorptionssatz des Kerns; <c>null</c> bleibt <c>null</c>. Eine Punkttemperatur
        /// ohne Wert bleibt leer (NaN) und fällt in der Prüfung des Kerns auf.
        /// </summary>
        internal static KaeltemaschineSorptionModel? SorptionModell(KaeltemaschineSorptionDaten? d)
        {
            if (d == null) return null;
            string? Schluessel(IReadOnlyList<string> schluessel, int? platz) =>
                platz is int p && p >= 0 && p < schluessel.Count ? schluessel[p] : null;
            var s = new KaeltemaschineSorptionModel
            {
                Sorption_Bauart = Schluessel(SorptionskaelteSchema.BAUARTEN, d.BauartIndex),
                Antriebsmedium = Schluessel(SorptionskaelteSchema.ANTRIEBSMEDIEN, d.MediumIndex),
                Nenn_Waermeverhaeltnis = d.NennZeta,
                Nenn_Antrieb_C = d.NennAntrieb,
                Nenn_Antrieb_Spreizung_K = d.NennAntriebSpreizung,
                Nenn_Kuehlwasser_C = d.NennKuehlwasser,
                Nenn_Kuehlwasser_Spreizung_K = d.NennKuehlwasserSpreizung,
                Nenn_Kaltwasser_C = d.NennKaltwasser,
                Nenn_Kaltwasser_Spreizung_K = d.NennKaltwasserSpreizung,
                Antrieb_Min_C = d.AntriebMin,
                Antrieb_Max_C = d.AntriebMax,
                Kuehlwasser_Min_C = d.KuehlwasserMin,
                Kuehlwasser_Max_C = d.KuehlwasserMax,
                Hilfsstrom_kW = d.Hilfsstrom,
                Anfahrverlust_kWh = d.Anfahrverlust,
                Mindestlaufzeit_min = d.Mindestlaufzeit,
                Kennlinie_Herkunft = Schluessel(SorptionskaelteSchema.HERKUENFTE, d.HerkunftIndex),
                Kennlinie_Guete = d.Guete,
                Kennlinie_a = d.KennlinieA,
                Kennlinie_e = d.KennlinieE,
                Kennlinie_sE_rel = d.KennlinieSE,
                Kennlinie_rE_rel = d.KennlinieRE,
                Kennlinie_sG_rel = d.KennlinieSG,
                Kennlinie_rG_rel = d.KennlinieRG,
                Brenner_Wirkungsgrad = d.BrennerWirkungsgrad,
            };
            s.Stuetzstellen.AddRange(d.Punkte.Where(p => p != null).Select(p => new KenndatenSorptionModel
            {
                Antrieb_C = p.Antrieb ?? double.NaN,
                Kuehlwasser_C = p.Kuehlwasser ?? double.NaN,
                Kaltwasser_C = p.Kaltwasser ?? double.NaN,
                Kaelteleistung_kW = p.Kaelte,
                Antriebswaerme_kW = p.Antriebswaerme,
            }));
            return s;
        }

        /// <summary>
        /// Die Lesegaben der Sorptionsgruppe am Satz der Maske (<paramref name="modell"/> bildet ihn als
        /// Kernmodell): die Rückfallzeile zum Typkennfeld, die weichen Gerätehinweise, die Nenn-Wärmezahl des
        /// Geräts (aus Parameterkennlinie oder Typkennfeld, wenn der Satz keine führt) und die NH3-Lesezeilen.
        /// </summary>
        private static Dictionary<string, object?> SorptionGaben(Func<KaeltemaschineDaten, KaeltemaschineModel> modell)
        {
            // Ein unvollständiger Satz (etwa ohne Nennleistung) gibt keine Zeile statt eines Fehlers.
            T? Still<T>(Func<T?> f) { try { return f(); } catch (Exception) { return default; } }
            return new Dictionary<string, object?>
            {
                [nameof(KaeltemaschineKatalogDialog.SorptionRueckfall)] = (Func<KaeltemaschineDaten, string?>)(d =>
                    d.Sorption == null ? null : KaeltemaschineSorptionCtrl.RueckfallText(modell(d))),
                [nameof(KaeltemaschineKatalogDialog.SorptionHinweis)] = (Func<KaeltemaschineDaten, string?>)(d =>
                    d.Sorption == null ? null : Still(() => KaeltemaschineSorptionCtrl.GeraetHinweis(modell(d)))),
                [nameof(KaeltemaschineKatalogDialog.SorptionZeta)] = (Func<KaeltemaschineDaten, double?>)(d =>
                {
                    if (d.Sorption == null) return null;
                    double? zeta = Still<double?>(() => KaeltemaschineSorptionCtrl.Geraet(modell(d))?.NennWaermeverhaeltnis);
                    return zeta is double z && z > 0 && !double.IsInfinity(z) ? z : null;
                }),
                [nameof(KaeltemaschineKatalogDialog.SorptionNh3Zeilen)] = (Func<KaeltemaschineDaten, IReadOnlyList<string>?>)(d =>
                    d.Sorption == null ? null : Still(() => KaeltemaschineSorptionCtrl.Nh3Lesezeilen(modell(d)))),
            };
        }
    }
}
