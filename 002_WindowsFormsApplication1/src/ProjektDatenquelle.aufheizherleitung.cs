using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Herleitung der Aufheiz-Bilanz je Gebäude des Projekts (Gabe <c>AufheizHerleitung</c> der
    /// Simulationsparameter und des Gebäudeeditors im Projekt): Bemessung, Aufheizleistung und die
    /// Stufen n der Rampe eines Kalendersprungs, mit Aufschlag n′.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die längste Rampe in Stunden (n′ ≤ 48).</summary>
        internal const int AUFHEIZ_STUFEN_MAX = 48;

        /// <summary>Die Vorgabe der Reserve ρ (20 %) und des Abzugs ΔT_K (2 K).</summary>
        private const double AUFHEIZ_RESERVE_VORGABE = 0.2, AUFHEIZ_ABZUG_VORGABE_K = 2;

        /// <summary>
        /// Die Bemessung der Rampe eines Gebäudes: Außentemperatur der Bemessung, größter Sprung des
        /// Heizsollwerts nach oben, Aufheizleistung und ihre Quelle (Heizleistungsgrenze oder Reserve
        /// auf der stationären Last), Stufen n und n′ mit Aufschlag. <see cref="Unerreichbar"/>, wenn
        /// die Aufheizleistung die stationäre Last nicht übersteigt; <see cref="NichtOptimiert"/> für
        /// ein Gebäude ohne Zonen bei der Anlagenkopplung „Heizkreis“ (AK1).
        /// </summary>
        internal sealed record Aufheizbemessung(string Gebaeude, double AussenC, double SprungK, double LeistungKw, string Quelle,
            int N, int NStrich, bool Unerreichbar, bool NichtOptimiert)
        {
            /// <summary>Leitwert H [W/K], Kapazität C [Wh/K] und größter Heizsollwert [°C], nach denen der Lauf jeden Tag bemisst.</summary>
            internal double H, C, SollMaxC;
            /// <summary>n ist die manuelle Aufheizzeit des Gebäudes.</summary>
            internal bool Manuell;
        }

        /// <summary>Die Herleitungszeilen: je Gebäude eine Zeile, bei Aufschlag (n &gt; 1) die Zeile mit n′ dazu.</summary>
        internal static IReadOnlyList<string> AufheizHerleitung(int idProjekt)
        {
            var zeilen = new List<string>();
            foreach (Aufheizbemessung b in AufheizBemessen(idProjekt))
            {
                CultureInfo k = CultureInfo.CurrentCulture;
                if (b.NichtOptimiert) { zeilen.Add(string.Format(k, Resource.SIMKONF_AUFH_HRL_ZEILE_FEHLER, b.Gebaeude)); continue; }
                zeilen.Add(string.Format(k, b.Unerreichbar ? Resource.SIMKONF_AUFH_HRL_ZEILE_UNERREICHBAR : Resource.SIMKONF_AUFH_HRL_ZEILE,
                    b.Gebaeude, b.N, b.LeistungKw.ToString("0.#", k), b.AussenC.ToString("0.#", k), b.SprungK.ToString("0.#", k), b.Quelle));
                if (b.NStrich != b.N) zeilen.Add(string.Format(k, Resource.SIMKONF_AUFH_AUFSCHLAG_HRL_ZEILE, b.Gebaeude, b.N, b.NStrich));
            }
            return zeilen;
        }

        /// <summary>
        /// Bemisst die Rampe jedes Gebäudes des Projekts nach der gespeicherten Aufheizvorgabe im Klima
        /// seiner Region (Eingang des Gebäudemodells je Zone, <see cref="GebaeudeModellEingang.Bauen"/>):
        /// H = ΣU·A + Leitwert der Luft (Fenster, Wärmebrücken, Lüftung), C = Speicher- und Luftkapazität;
        /// Bemessung an der kältesten Stunde θe (mit Abzug ΔT_K), stationäre Last H·(θsoll,max − θe),
        /// Aufheizleistung = Heizleistungsgrenze oder (1 + ρ)·stationäre Last. Die Rampe hebt die
        /// Kapazität um den Sprung mit dem Überschuss der Aufheizleistung: n = ⌈C·Δθ / (P_auf − P_stat)⌉
        /// Stunden (1 bis 48); n′ = min(48, n + max(h, ⌈n·%/100⌉)) für n &gt; 1. Eine manuelle Aufheizzeit
        /// des Gebäudes (<c>Aufheizzeit_Manuell_H</c>) ist n, ohne Aufschlag, außer <paramref name="ohneManuell"/>
        /// (der bemessene Vorschlag). <paramref name="nurGebaeude"/> &gt; 0 bemisst nur dieses Gebäude. Ohne Klimajahr keine.
        /// </summary>
        internal static List<Aufheizbemessung> AufheizBemessen(int idProjekt, int nurGebaeude = 0, bool ohneManuell = false)
        {
            var liste = new List<Aufheizbemessung>();
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE_PROJ)) return liste;
            List<SolardatenModel> stunden = GebaeudeBedarfCtrl.Klimastunden(Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt))));
            if (stunden == null || stunden.Count < 8760) return liste;
            Aufheizvorgabe a = LaufparameterLesen(idProjekt, new ParameterDaten()).Aufheizung ?? Aufheizvorgabe.Aus;
            bool heizkreis = KonfigurationCtrl.AnlagenkopplungLesen(idProjekt) == "AK1";
            double kaelteste = stunden.Take(8760).Min(s => s.Außen_Temp);
            var wochenende = new bool[365];
            int wochentag0 = Konditionierungdatenweg.Raster(idProjekt).W0;
            for (int tag = 0; tag < 365; tag++) wochenende[tag] = (wochentag0 + tag) % 7 >= 5;
            var klima = new GebaeudeKlima(stunden, wochenende, double.NaN, double.NaN, Zeitbezug.Stundenanfang);
            var pg = new ProjektGebaeudeCtrl();
            pg.ReadAll(idProjekt);
            for (int i = 0; i < pg.rows; i++)
            {
                ProjektGebaeudeModel g = pg.items[i];
                if (nurGebaeude > 0 && g.ID_Gebaeude != nurGebaeude) continue;
                if (ohneManuell) g.Aufheizzeit_Manuell_H = null;
                var zonen = g.Zonen ??= ProjektGebaeudeCtrl.Zonen(g.ID_Gebaeude);
                var eingaenge = zonen is { Count: > 0 }
                    ? zonen.Select(z => GebaeudeModellEingang.Bauen(g, klima, z, Konditionierungdatenweg.Konditionierung(g, z.ZonenId))).ToList()
                    : new List<GebaeudeModellEingang> { GebaeudeModellEingang.Bauen(g, klima, satz: Konditionierungdatenweg.Konditionierung(g, 0)) };
                if (Bemessen(g, eingaenge, kaelteste, a, heizkreis) is { } b) liste.Add(b);
            }
            return liste;
        }

        /// <summary>
        /// Die Bemessung eines Gebäudes aus den Eingängen seiner Zonen (<see cref="AufheizBemessen"/>) bei der
        /// kältesten Stunde <paramref name="kaeltesteC"/> des Klimajahres; <c>null</c> ohne Heizsollwert.
        /// </summary>
        internal static Aufheizbemessung Bemessen(ProjektGebaeudeModel g, List<GebaeudeModellEingang> eingaenge, double kaeltesteC,
            Aufheizvorgabe a, bool heizkreis)
        {
            if (g.Zonen is not { Count: > 0 } && heizkreis)
                return new Aufheizbemessung(g.Gebaeudename, 0, 0, 0, "", 0, 0, false, true);
            if (eingaenge.FirstOrDefault(e => e.Heizsollwert_C is { Length: > 0 })?.Heizsollwert_C is not double[] soll) return null;
            double h = eingaenge.Sum(e => e.UaSummeBilanz_WK + ErsatzparameterRC.Leitwert(e.Parameter.R_ext_KW));
            double c = eingaenge.Sum(e => e.Parameter.C_AW_WhK + e.Parameter.C_Luft_WhK);
            double sprung = 0;
            for (int s = 1; s < soll.Length; s++) sprung = Math.Max(sprung, soll[s] - soll[s - 1]);
            double aussen = kaeltesteC - (a.MitAbzug ? a.AbzugK ?? AUFHEIZ_ABZUG_VORGABE_K : 0);
            double stationaer = h * (soll.Max() - aussen);
            int begrenzt = eingaenge.Count(e => !double.IsPositiveInfinity(e.HeizleistungMax_W));
            double leistung = begrenzt == eingaenge.Count ? eingaenge.Sum(e => e.HeizleistungMax_W)
                : (1 + (a.Reserve ?? AUFHEIZ_RESERVE_VORGABE)) * stationaer;
            string quelle = begrenzt == 0 ? Resource.SIMKONF_AUFH_QUELLE_ZIEL
                : begrenzt == eingaenge.Count ? Resource.SIMKONF_AUFH_QUELLE_GRENZE : Resource.SIMKONF_AUFH_QUELLE_GEMISCHT;
            double ueberschuss = leistung - stationaer;
            bool unerreichbar = sprung > 0 && !(ueberschuss > 0);
            int n = sprung <= 0 ? 0 : unerreichbar ? AUFHEIZ_STUFEN_MAX
                : Math.Clamp((int)Math.Ceiling(c * sprung / ueberschuss - 1e-9), 1, AUFHEIZ_STUFEN_MAX);
            // A manual heat-up time of the building sets n; the surcharge does not act on it.
            bool manuell = g.Aufheizzeit_Manuell_H is double m && m > 0;
            if (manuell) n = Math.Clamp((int)Math.Round(g.Aufheizzeit_Manuell_H!.Value), 1, AUFHEIZ_STUFEN_MAX);
            return new Aufheizbemessung(g.Gebaeudename, aussen, sprung, leistung / 1000.0, quelle, n, MitAufschlag(n, a, manuell), unerreichbar, false)
                { H = h, C = c, SollMaxC = soll.Max(), Manuell = manuell };
        }

        /// <summary>n′ = min(48, n + max(h, ⌈n·%/100⌉)) für n &gt; 1 mit Aufschlag; sonst (und bei manueller Aufheizzeit) n.</summary>
        internal static int MitAufschlag(int n, Aufheizvorgabe a, bool manuell) => n > 1 && a.HatAufschlag && !manuell
            ? Math.Min(AUFHEIZ_STUFEN_MAX, n + Math.Max(a.AufschlagHWirksam, (int)Math.Ceiling(n * a.AufschlagProzentWirksam / 100.0)))
            : n;
    }
}