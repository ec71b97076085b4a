using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Übernahme aus dem Rechenkern im Gebäudeeditor: die Zone, als die der Rechenkern eine Projektkopie
    /// ohne Zonen rechnet, als Vorschlag einer ersten Zone.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Der Vorschlag zur gespeicherten Projektkopie <paramref name="idGebaeude"/>: der Rechenkern rechnet sie
        /// im Klima des Projekts (<see cref="GebaeudeBedarfCtrl.Rechnen"/>, ohne Zonen im Einzonenmodell); die Zone
        /// trägt Name und Nutzfläche der gerechneten Zone, Raumhöhe, Volumen (Fläche mal Raumhöhe), Soll am Tag,
        /// Luftwechsel, Kühlung und die Höchstleistungen des Gebäudes. Angabe ist der gerechnete Heizwärmebedarf
        /// je m² Nutzfläche im Jahr (gerechnet, also keine Verbrauchsangabe), der Faktor die Fläche der Zone zur
        /// Fläche des Gebäudes in der Projektliste, die Leistungsgrenzen Heiz- und (bei Kühlung) Kühlleistung
        /// höchstens. Ohne Projektkopie, ohne Lauf oder ohne Fläche abgelehnt mit dem Grund.
        /// </summary>
        internal static ZonenuebernahmeDaten Zonenuebernahme(int idProjekt, int idGebaeude)
        {
            static ZonenuebernahmeDaten Abgelehnt(string grund) => new(false, grund, 0, null!, 0, "", 0, false);
            ProjektGebaeudeModel? g = GebaeudeStammCtrl.LiesProjektkopie(idGebaeude);
            if (g == null || g.ID_Projekt != idProjekt) return Abgelehnt(Resource.GEBZ_SPERRE_OHNE_WEG);
            GebaeudeBedarfErgebnis e = GebaeudeBedarfCtrl.Rechnen(idProjekt, KopfLesen(idProjekt)?.IdKlimaregion ?? 0, g, null);
            if (e is not { Erfolgreich: true } || e.Zonen.Count != 1) return Abgelehnt(e?.Grund ?? Resource.GEBZ_SPERRE_OHNE_WEG);
            GebaeudeBedarfZone gerechnet = e.Zonen[0];
            double flaeche = gerechnet.NutzflaecheM2;
            if (!(flaeche > 0)) return Abgelehnt(e.Grund.Length > 0 ? e.Grund : Resource.GEBZ_SPERRE_OHNE_WEG);
            double gebaeude = GebaeudezeileKenndaten(new GebaeudeProjektZeile { IdZ = idGebaeude, Name = g.Gebaeudename }).Wohnflaeche;
            var zone = new ZoneDaten
            {
                Bezeichner = gerechnet.Name ?? g.Gebaeudename,
                Nutzflaeche = flaeche,
                Raumhoehe = g.Raumhoehe,
                Volumen = g.Raumhoehe is double h ? flaeche * h : null,
                SollTag = g.Raumsolltemperatur_Tag,
                Maximaleraumtemperatur = g.Maximaleraumtemperatur,
                LuftwechselInfiltration = g.Luftwechsel_Infiltration,
                LuftwechselNutzer = g.Luftwechsel_Nutzer,
                HeizleistungMaxKw = g.Heizleistung_Max,
                KuehlungAktiv = g.Kuehlung_Aktiv,
                KuehlSollwert = g.Kuehl_Sollwert,
                KuehlleistungMaxKw = g.Kuehlleistung_Max,
            };
            double bedarf = (e.Stundenwerte?.Sum() ?? 0) / flaeche;
            return new ZonenuebernahmeDaten(true, "", gebaeude > 0 ? flaeche / gebaeude : 1, zone, gebaeude, "kWh/(m²·a)", bedarf, false,
                g.Heizleistung_Max, g.Kuehlung_Aktiv ? g.Kuehlleistung_Max : null);
        }
    }
}
