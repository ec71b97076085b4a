using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Bilder des Bedarfsblatts eines Gebäudes aus seinem Lauf: die Heizlast des Gebäudes oder einer Zone
    /// und der Kühlbedarf, je als Jahresverlauf, Dauerlinie oder Monatssäulen in der gewählten Einheit, die Bilder
    /// der Bilanz (Jahr, Monat, Auslegungstag, Übertemperatur) und die Komfortwoche.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Gaben des Bedarfsblatts um die Bildaufträge der Wärme und der Kühlung.</summary>
        private static void Bedarfsbilder(Dictionary<string, object> gaben, GebaeudeBedarfErgebnis e)
        {
            gaben[nameof(GebaeudeSimulationInhalt.BildauftragWaerme)] = (Func<GebaeudeBildwahl, Zeichenmodell?>)(w =>
            {
                double[]? kw = w.Zone < 0 ? e.Stundenwerte : e.Zonen.ElementAtOrDefault(w.Zone)?.HeizlastKw;
                return kw == null ? null : Lastbild(kw, w, Resource.GBB_W8_L_HEIZLAST, Temperaturreihen(e, w, false));
            });
            // Die Bilder der Übersicht aus der Bilanz des Laufs (GebaeudebilanzAuskunft); -1 ist das Gebäude, sonst die Zone.
            gaben[nameof(GebaeudeSimulationInhalt.BildauftragBilanz)] = (Func<GebaeudeGrafikwahl, Zeichenmodell?>)(w =>
            {
                GebaeudeBilanz? b = w.Zone < 0 ? e.Bilanz : e.Zonen.ElementAtOrDefault(w.Zone)?.Bilanz;
                if (b == null) return null;
                var kultur = System.Globalization.CultureInfo.CurrentCulture;
                return w.Art switch
                {
                    GebaeudeGrafikart.Jahr => GebaeudebilanzAuskunft.JahrModell(b, w.JeM2),
                    GebaeudeGrafikart.Monat => GebaeudebilanzAuskunft.MonatModell(b, w.JeM2, e.AussentemperaturC, kultur, "", w.Einheit, w.OhneTitel),
                    GebaeudeGrafikart.Auslegungstag => GebaeudebilanzAuskunft.TagModell(b, w.Kuehllast, e.AussentemperaturC, kultur),
                    _ => GebaeudebilanzAuskunft.UebertemperaturModell(b, kultur),
                };
            });
            if (Komfortwochenbild(e) is { } komfort)
                gaben[nameof(GebaeudeSimulationInhalt.BildauftragKomfortwoche)] = (Func<Zeichenmodell?>)(() => komfort);
            if (e.KuehlbedarfKwh is { } kaelte)
                gaben[nameof(GebaeudeSimulationInhalt.BildauftragKaelteblock)] = (Func<GebaeudeBildwahl, Zeichenmodell?>)(w => Lastbild(kaelte, w, Resource.GBB_W8_L_KUEHLLAST, Temperaturreihen(e, w, true)));
            Bedarfsreihen(gaben, e);
        }

        /// <summary>
        /// Die Komfortwoche des Laufs (<see cref="Komfortwoche.GroessteUnterschreitung"/>): die Woche, in der die
        /// Raumtemperatur in den Stunden mit vollem Heizsollwert am stärksten unter ihm liegt, mit Raumtemperatur und
        /// Sollwert über die 168 Stunden; <c>null</c> ohne solche Woche.
        /// </summary>
        private static Zeichenmodell? Komfortwochenbild(GebaeudeBedarfErgebnis e)
        {
            double[]? soll = e.HeizsollwertC, luft = e.RaumtemperaturC;
            if (soll is not { Length: > 0 } || luft == null) return null;
            double voll = soll.Where(s => !double.IsNaN(s)).DefaultIfEmpty(double.NaN).Max();
            bool[] maske = soll.Select(s => s >= voll - 1e-9).ToArray();
            int start = Komfortwoche.GroessteUnterschreitung(soll, luft, maske);
            if (start < 0) return null;
            var reihen = new List<ChartRenderer.Reihe>
            {
                new(Resource.GEXP_R_RAUM, Komfortwoche.Ausschnitt(luft, start), Farbrolle.GEB_TEMPERATUR),
                new(Resource.GEXP_R_HEIZSOLL, Komfortwoche.Ausschnitt(soll, start), Farbrolle.GEB_ZR_HEIZSOLL, ChartRenderer.Stapelart.Keine, ChartRenderer.Strichart.Gestrichelt),
            };
            return ChartRenderer.StundenprofileModell(Resource.GBB_SIM_K_KOMFORT, reihen, 24, Resource.KBP_ACHSE_WOCHENSTUNDE, "°C");
        }

        /// <summary>
        /// Das Lastbild einer Stundenreihe [kW je Stunde]: der Verlauf über das Jahr, die Dauerlinie (nach der Last
        /// sortiert, Rang 1 die höchste Stunde) oder die Monatssummen in der Einheit der Wahl; der Verlauf trägt die
        /// Temperaturreihen <paramref name="rechts"/> an der rechten Achse.
        /// </summary>
        private static Zeichenmodell Lastbild(double[] kw, GebaeudeBildwahl w, string titel, IReadOnlyList<ChartRenderer.Reihe>? rechts = null)
        {
            Farbrolle rolle = Kaelteprofilgrafik.ROLLE;
            switch (w.Ansicht)
            {
                case Lastansicht.Dauerlinie:
                    double[] werte = Kaelteprofilgrafik.Dauerlinie(kw);
                    var reihen = werte.Length == 0 ? new List<ChartRenderer.Reihe>()
                        : new List<ChartRenderer.Reihe> { new(titel, werte, rolle, ChartRenderer.Stapelart.Flaeche, ChartRenderer.Strichart.Durchgezogen) };
                    return ChartRenderer.SummenlinieModell(titel, reihen, Enumerable.Range(1, werte.Length).Select(r => (double)r).ToArray(),
                        1000, 1, Resource.KBP_ACHSE_RANG, Resource.KBP_ACHSE_LEISTUNG);
                case Lastansicht.Monat:
                    Energieeinheit einheit = w.Einheit ?? Energieeinheit.MWh;
                    return ChartRenderer.MonatsSaeulenModell(titel, Kaelteprofilgrafik.Monatssummen(kw).Select(mwh => einheit.AusMWh(mwh)).ToArray(), rolle, einheit.Text, null);
                default:
                    if (rechts is { Count: > 0 })
                        return ChartRenderer.JahresgangModell(titel, new[] { new ChartRenderer.Reihe(titel, kw, rolle) }, null, Resource.KBP_ACHSE_LEISTUNG,
                            true, Resource.KBP_ACHSE_LEISTUNG, rechts, "°C", null, null);
                    return ChartRenderer.JahresverlaufModell(titel, kw, Resource.KBP_ACHSE_LEISTUNG, rolle);
            }
        }
    }
}
