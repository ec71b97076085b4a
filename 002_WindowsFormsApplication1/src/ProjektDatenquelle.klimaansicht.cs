using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Klimadaten;
using WindowsFormsApplication1.Zeichnung;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Ansicht einer Klimaregion der Maske KLIMADATEN: der Stammsatz (<c>Tab_Klimaregion_STAMM</c>)
    /// und seine Stunden (<c>Tab_Solar_STAMM</c>, mit den Rohwerten, wo sie geführt sind), gelesen über
    /// <see cref="KlimaExportCtrl"/>: der Jahresgang der Temperatur mit Mittel, Tiefst- und Höchstwert,
    /// der Jahresgang des Sonnenwinkels, der Reihenbestand für die weiteren Reihen und das Sommerklima.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Ansicht der Region <paramref name="name"/>; <c>null</c>, wenn es sie nicht gibt.</summary>
        internal static KlimadatenDialog.Regionsansicht? Klimaregionsansicht(string name)
        {
            KlimaExportDaten? d = KlimaExportCtrl.Lesen(name ?? "");
            if (d == null) return null;
            double[] Reihe(string spalte) => d.Rechenwerte.TryGetValue(spalte, out double[]? w) && w != null ? w : Array.Empty<double>();
            double[] temperatur = Reihe("Temperatur"), sonnenwinkel = Reihe("Sonnenwinkel");
            int n = d.Rechenwerte.Values.Select(w => w?.Length ?? 0).DefaultIfEmpty(0).Max();
            double W(string spalte, int i) { double[] w = Reihe(spalte); return i < w.Length ? w[i] : double.NaN; }
            var stunden = Enumerable.Range(0, n).Select(i => new SolardatenModel
            {
                ID_Klimaregion = d.IdRegion,
                Außen_Temp = W("Temperatur", i),
                Luftfeuchte = W("Luftfeuchte", i),
                Globalstrahlung = W("Globalstrahlung", i),
                Direktstrahlung = W("Direktstrahlung", i),
                Diffusstrahlung = W("Diffusstrahlung", i),
                Gegenstrahlung = W("Gegenstrahlung", i),
                Bedeckungsgrad = W("Bedeckungsgrad", i),
                Sol_Nord = W("Sol_Nord", i),
                Sol_Ost = W("Sol_Ost", i),
                Sol_Sued = W("Sol_Sued", i),
                Sol_West = W("Sol_West", i),
                Sonnenwinkel = W("Sonnenwinkel", i),
            }).ToList();
            (double? mittel, double? tiefst, double? hoechst) = KlimaReihenkatalog.Kennwerte(temperatur);
            return new KlimadatenDialog.Regionsansicht(d.Quelle, d.Longitude, d.Latitude,
                KlimaReihenkatalog.Gefuehrt(temperatur) ? ChartRenderer.JahresverlaufModell(R.KLIMA_DIA_TEMPERATUR, temperatur, "°C", Farbrolle.AUSSENTEMPERATUR) : null!,
                KlimaReihenkatalog.Gefuehrt(sonnenwinkel) ? ChartRenderer.JahresverlaufModell(R.KLIMA_DIA_SONNENWINKEL, sonnenwinkel, "°", Farbrolle.SONNENWINKEL) : null!,
                "")
            {
                Jahresmittel = mittel,
                Tiefstwert = tiefst,
                Hoechstwert = hoechst,
                Reihenbestand = KlimaReihenkatalog.AusRechenspalten(stunden).Concat(KlimaReihenkatalog.AusRohwerten(d)).ToList(),
                Sommerklimaregion = d.Sommerklimaregion,
                SommerklimaHerkunft = d.SommerklimaregionHerkunft,
            };
        }
    }
}
