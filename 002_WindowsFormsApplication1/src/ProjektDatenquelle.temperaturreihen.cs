using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Temperaturreihen der Lastbilder im Bedarfsblatt eines Gebäudes: welche Reihen der Lauf führt
    /// (Außen- und Raumtemperatur, Vor- und Rücklauf eines gekoppelten Heiz- oder Kühlkreises) und ihre
    /// Linien an der rechten Achse des Jahresverlaufs; dazu der bemessene Vorschlag der Aufheizzeit im Gebäudeeditor.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Ergänzt die Gaben des Bedarfsblatts um die Reihen, die der Lauf für die Wärme und die Kühlung führt;
        /// eine Reihe ohne Werte fehlt, so zeigt die Leiste nur, was das Bild zeichnen kann.
        /// </summary>
        private static void Bedarfsreihen(Dictionary<string, object> gaben, GebaeudeBedarfErgebnis e)
        {
            var waerme = new List<string>();
            if (e.AussentemperaturC is { Length: > 0 }) waerme.Add(GebaeudeZeitreihenCtrl.AUSSEN);
            if (e.RaumtemperaturC is { Length: > 0 }) waerme.Add(GebaeudeZeitreihenCtrl.RAUM);
            if (e.Gekoppelt && e.VorlaufC is { Length: > 0 }) waerme.Add(GebaeudeZeitreihenCtrl.VORLAUF);
            if (e.Gekoppelt && e.RuecklaufC is { Length: > 0 }) waerme.Add(GebaeudeZeitreihenCtrl.RUECKLAUF);
            gaben[nameof(GebaeudeSimulationInhalt.WaermeReihen)] = waerme;
            if (e.KuehlbedarfKwh == null) return;
            var kaelte = new List<string>();
            if (e.AussentemperaturC is { Length: > 0 }) kaelte.Add(GebaeudeZeitreihenCtrl.AUSSEN);
            if (e.KuehlGekoppelt && e.KuehlVorlaufC is { Length: > 0 }) kaelte.Add(GebaeudeZeitreihenCtrl.VORLAUF);
            if (e.KuehlGekoppelt && e.KuehlRuecklaufC is { Length: > 0 }) kaelte.Add(GebaeudeZeitreihenCtrl.RUECKLAUF);
            gaben[nameof(GebaeudeSimulationInhalt.KaelteReihen)] = kaelte;
        }

        /// <summary>
        /// Die gewählten Temperaturreihen eines Lastbilds in °C: Außentemperatur, Raumtemperatur des Gebäudes oder
        /// der Zone (<see cref="GebaeudeBildwahl.Zone"/>), Vor- und Rücklauf des Heiz- oder (<paramref name="kaelte"/>)
        /// Kühlkreises; eine Reihe, die der Lauf nicht führt, fehlt.
        /// </summary>
        private static List<ChartRenderer.Reihe> Temperaturreihen(GebaeudeBedarfErgebnis e, GebaeudeBildwahl w, bool kaelte)
        {
            var reihen = new List<ChartRenderer.Reihe>();
            foreach (string r in w.Reihen ?? Array.Empty<string>())
            {
                (string name, double[]? werte, Farbrolle rolle) = r switch
                {
                    GebaeudeZeitreihenCtrl.AUSSEN => (Resource.GEXP_R_AUSSEN, e.AussentemperaturC, Farbrolle.AUSSENTEMPERATUR),
                    GebaeudeZeitreihenCtrl.RAUM when !kaelte => (Resource.GEXP_R_RAUM,
                        w.Zone < 0 ? e.RaumtemperaturC : e.Zonen.ElementAtOrDefault(w.Zone)?.RaumtemperaturC, Farbrolle.GEB_ZR_RAUM),
                    GebaeudeZeitreihenCtrl.VORLAUF => kaelte
                        ? (Resource.GEXP_R_KUEHLVORLAUF, e.KuehlGekoppelt ? e.KuehlVorlaufC : null, Farbrolle.GEB_ZR_KUEHLVORLAUF)
                        : (Resource.GEXP_R_VORLAUF, e.Gekoppelt && w.Zone < 0 ? e.VorlaufC : null, Farbrolle.GEB_ZR_VORLAUF),
                    GebaeudeZeitreihenCtrl.RUECKLAUF => kaelte
                        ? (Resource.GEXP_R_KUEHLRUECKLAUF, e.KuehlGekoppelt ? e.KuehlRuecklaufC : null, Farbrolle.GEB_ZR_KUEHLRUECKLAUF)
                        : (Resource.GEXP_R_RUECKLAUF, e.Gekoppelt && w.Zone < 0 ? e.RuecklaufC : null, Farbrolle.GEB_ZR_RUECKLAUF),
                    _ => ("", null, Farbrolle.SERIE_1),
                };
                if (werte is { Length: > 0 }) reihen.Add(new ChartRenderer.Reihe(name, werte, rolle));
            }
            return reihen;
        }

        /// <summary>
        /// Der Vorschlag zum Feld der manuellen Aufheizzeit eines Gebäudes des Projekts: die bemessene Rampe n
        /// (<see cref="AufheizBemessen"/> ohne die manuelle Angabe des Gebäudes), ob die Aufheizleistung die
        /// stationäre Last nicht übersteigt, und ob die Aufheizung der Simulationsparameter an ist. Ohne Sprung
        /// des Heizsollwerts, ohne Klimajahr oder ohne Zonen beim Heizkreis bleibt der bemessene Wert leer.
        /// </summary>
        private static AufheizzeitManuellDaten Aufheizzeitvorschlag(int idProjekt, int idGebaeude)
        {
            Aufheizvorgabe a = LaufparameterLesen(idProjekt, new EPOS.UI.Seiten.Simulation.ParameterDaten()).Aufheizung ?? Aufheizvorgabe.Aus;
            Aufheizbemessung? b = AufheizBemessen(idProjekt, idGebaeude, ohneManuell: true).FirstOrDefault();
            return new AufheizzeitManuellDaten
            {
                SchalterAn = a.An,
                BemessenH = b is { NichtOptimiert: false, N: > 0 } ? b.N : null,
                Unerreichbar = b is { NichtOptimiert: false, Unerreichbar: true },
            };
        }
    }
}
