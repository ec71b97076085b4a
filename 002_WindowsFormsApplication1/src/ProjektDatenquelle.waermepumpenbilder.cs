/*
 * Reads the characteristic points of one heat pump, either a catalog entry or a project's copy,
 * for heating or cooling, and turns them into two chart models. The table and the value columns
 * follow from the mode and from whether a project id is given. Rows are grouped by flow
 * temperature into one series per flow value, with source temperature on the x axis. The same
 * points feed both charts: one plots COP or EER, the other thermal or cooling power. The result
 * also records whether the points came from the project or the catalog.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Waermepumpe;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kennlinienbilder des Wärmepumpen-Stammdialogs: je Vorlaufstufe eine Linie über der
    /// Quellentemperatur, das eine Bild mit dem COP (Kühlung: EER), das andere mit der Leistung.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Bilder zur Kennlinie der Katalog-Wärmepumpe <paramref name="idWp"/> im Heiz- oder
        /// Kühlbetrieb; ohne Punkte leer. Mit <paramref name="idProjekt"/> über 0 die der Projektkopie.
        /// </summary>
        private static KennlinienBilder WaermepumpenBilder(int idWp, bool kuehlung, int idProjekt = 0)
        {
            // A positive project id picks the project tables, otherwise the catalog ones; for
            // example idProjekt 0 with cooling reads Tab_Kenndaten_Kuehlung_STAMM.
            string tabelle = idProjekt > 0 ? (kuehlung ? KENNLINIEN_KUEHLUNG : KENNLINIEN_PROJEKT) : kuehlung ? KENNLINIEN_KUEHLUNG_STAMM : KENNLINIEN_STAMM;
            // These names are spliced into the SQL text, so cooling reads EER and Pkaelte in place
            // of COP and Ptherm.
            string zahl = kuehlung ? "EER" : "COP", leistung = kuehlung ? "Pkaelte" : "Ptherm";
            if (idWp <= 0 || !DataRepository.TabelleVorhanden(tabelle)) return KennlinienBilder.Leer;
            // The second placeholder and parameter appear only for project tables, keeping
            // parameter order aligned with the SQL; rows lacking flow or source temperature are
            // dropped.
            var punkte = DataRepository.GetDataTable("SELECT \"Vorlauf\", \"Temperatur\", \"" + zahl + "\", \"" + leistung + "\" FROM \"" + tabelle
                    + "\" WHERE \"ID_WP\" = ?" + (idProjekt > 0 ? " AND \"ID_Projekt\" = ?" : "") + " ORDER BY \"Vorlauf\", \"Temperatur\", \"ID\"",
                    idProjekt > 0 ? new[] { new DbParam("?", idWp), new DbParam("?", idProjekt) } : new[] { new DbParam("?", idWp) }).Rows.Cast<DataRow>()
                .Select(r => (Vorlauf: Gerundet(r[0]), Temperatur: Zahl(r[1]), Wert: Zahl(r[2]), Leistung: Zahl(r[3])))
                .Where(p => p.Vorlauf != null && p.Temperatur != null).ToList();
            if (punkte.Count == 0) return KennlinienBilder.Leer;
            // A flow group whose values are all null still yields a series, just with no points;
            // the null-forgiving operators rely on the earlier filter.
            List<ChartRenderer.KennlinienReihe> Reihen(System.Func<(int? Vorlauf, double? Temperatur, double? Wert, double? Leistung), double?> y) =>
                punkte.GroupBy(p => p.Vorlauf!.Value).Select(g => new ChartRenderer.KennlinienReihe(g.Key,
                    g.Where(p => y(p) != null).Select(p => (p.Temperatur!.Value, y(p)!.Value)).ToList())).ToList();
            return new KennlinienBilder(
                ChartRenderer.KennlinienModell(Resource.WPS_REITER_COP, kuehlung ? "EER" : Resource.WPKL_LBL_COP, Resource.WPS_ACHSE_TEMPERATUR,
                    Reihen(p => p.Wert), ChartRenderer.Kennlinienmarke.Kreis),
                ChartRenderer.KennlinienModell(Resource.WPS_REITER_LEISTUNG, kuehlung ? Resource.WPS_ACHSE_PKUEHL : Resource.WPKL_LBL_PTHERM,
                    Resource.WPS_ACHSE_TEMPERATUR, Reihen(p => p.Leistung), ChartRenderer.Kennlinienmarke.Kreis),
                idProjekt > 0 ? Kennlinienherkunft.Projekt : Kennlinienherkunft.Katalog);
        }
    }
}
