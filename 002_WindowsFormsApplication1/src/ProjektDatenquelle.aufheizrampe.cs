using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Aufheizrampe im Gebäudelauf der Simulation: die gespeicherte Aufheizvorgabe
    /// (<see cref="LaufparameterLesen"/>) hebt vor jedem Sprung des Heizsollwerts nach oben den
    /// Sollwert in Stufen an, bemessen wie die Herleitung (<see cref="Bemessen"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Was der Gebäudelauf vor dem Zonenlauf mit den Eingängen eines Gebäudes tut, wenn die
        /// Aufheizoptimierung des Projekts an ist (Verfahren Sollwertrampe): ein Gebäude nach VDI 6007
        /// bekommt in jeder Zone die Rampe (<see cref="Aufheizrampe(double[], double[], Aufheizbemessung, Aufheizvorgabe)"/>), eine Zone
        /// mit eigener Vorheizzeit (<c>Vorheizzeit_H</c>) über so viele Stunden wie eine manuelle Aufheizzeit;
        /// ein Gebäude ohne Zonen bei der Anlagenkopplung „Heizkreis“ nicht, der Lauf nennt es in
        /// <paramref name="meldungen"/>. <c>null</c>, wenn die Optimierung aus ist oder das Klimajahr fehlt.
        /// </summary>
        internal static Action<ProjektGebaeudeModel, List<GebaeudeModellEingang>> Aufheizrampe(int idProjekt,
            IReadOnlyList<SolardatenModel> klima, List<string> meldungen)
        {
            Aufheizvorgabe a = LaufparameterLesen(idProjekt, new ParameterDaten()).Aufheizung ?? Aufheizvorgabe.Aus;
            if (!a.An || a.Vorheizen.Verfahren != Aufheizverfahren.Sollwertrampe || klima == null || klima.Count < 8760) return null;
            bool heizkreis = KonfigurationCtrl.AnlagenkopplungLesen(idProjekt) == "AK1";
            double kaelteste = klima.Take(8760).Min(s => s.Außen_Temp);
            return (g, eingaenge) =>
            {
                if (!Gebaeuderechenweg.IstVdi6007(g.Gebaeude_Modell) || Bemessen(g, eingaenge, kaelteste, a, heizkreis) is not { } b) return;
                if (b.NichtOptimiert)
                    meldungen?.Add(string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_AUFH_HRL_ZEILE_FEHLER, b.Gebaeude));
                else
                    foreach (GebaeudeModellEingang e in eingaenge)
                        e.Heizsollwert_C = Aufheizrampe(e.Heizsollwert_C, e.Aussentemperatur_C,
                            e.Zone?.Eingaben?.VorheizzeitH is int vh ? b with { N = vh, Manuell = true } : b, a);
            };
        }

        /// <summary>
        /// Die Heizsollwerte mit Rampe: vor jedem Sprung nach oben in Stunde t (von θ₀ auf θ₀ + Δθ) steigen
        /// die n Stunden t − n … t − 1 in gleichen Stufen auf θ₀ + Δθ·k/n, so dass der Raum den Sollwert zu
        /// Beginn der Stunde t erreicht; eine Stunde mit höherem Sollwert oder ohne Sollwert bleibt. n ist bei
        /// der Art „fest“ (und bei manueller Aufheizzeit) das n der Bemessung, „täglich“ das des Tages:
        /// ⌈C·Δθ / (P_auf − H·(θsoll,max − θe,Tag))⌉ bei der kältesten Stunde des Tages, 1 bis n der Bemessung;
        /// dazu der Aufschlag (<see cref="MitAufschlag"/>).
        /// </summary>
        internal static double[] Aufheizrampe(double[] soll, double[] aussen, Aufheizbemessung b, Aufheizvorgabe a)
        {
            if (soll == null || b.N <= 0) return soll;
            var neu = (double[])soll.Clone();
            for (int t = 1; t < soll.Length; t++)
            {
                double sprung = soll[t] - soll[t - 1];
                if (!(sprung > 0)) continue;
                int n = b.N;
                if (!a.IstFest && !b.Manuell && aussen != null && aussen.Length >= t / 24 * 24 + 24)
                {
                    double ueberschuss = b.LeistungKw * 1000.0 - b.H * (b.SollMaxC - aussen.Skip(t / 24 * 24).Take(24).Min());
                    if (ueberschuss > 0) n = Math.Clamp((int)Math.Ceiling(b.C * sprung / ueberschuss - 1e-9), 1, b.N);
                }
                n = MitAufschlag(n, a, b.Manuell);
                for (int k = 1; k <= n; k++)
                {
                    int s = t - n - 1 + k;
                    if (s >= 0 && !double.IsNaN(neu[s])) neu[s] = Math.Max(neu[s], soll[t - 1] + sprung * k / n);
                }
            }
            return neu;
        }
    }
}
