using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Herleitung der Wärmeübergabe im Gebäudeeditor: Auslegungsaußentemperatur aus dem Klima
    /// des Projekts und Auslegungsheizlast aus den Leitwerten des Gebäudes und seiner Zonen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Herleitung zum Stand des Editors: die Auslegungsaußentemperatur als tiefstes Mittel
        /// zweier aufeinanderfolgender Tage der Klimastunden der Region des Projekts (ohne volles
        /// Klima keine), die Auslegungsheizlast als H_ges (H_T plus H_Ve des Stands mit den Zonen,
        /// wie der Editor ihn zeigt) mal Auslegungsraumtemperatur (sonst Soll am Tag, sonst Soll der
        /// Verwendung) minus Auslegungsaußentemperatur (die eigene, sonst die hergeleitete), in kW.
        /// </summary>
        internal static UebergabeHerleitungDaten UebergabeHerleitung(int idProjekt, GebaeudeKatalogDaten stand, IReadOnlyList<ZoneDaten> zonen)
        {
            List<SolardatenModel> klima = GebaeudeBedarfCtrl.Klimastunden(KopfLesen(idProjekt)?.IdKlimaregion ?? 0);
            double? aussen = GebaeudeModellEingang.AuslegungAussenC(klima.Select(k => k.Außen_Temp).ToList());
            double raum = stand.AuslegungRaumtemperatur ?? stand.SollTag ?? GebaeudeRegelungSchema.HeizsollwertNeu(stand.Verwendung);
            double? last = Hges(stand, zonen) is double h && (stand.AuslegungAussentemperatur ?? aussen) is double auslegung
                ? h * (raum - auslegung) / 1000.0 : null;
            return new UebergabeHerleitungDaten { AuslegungAussenC = aussen, AuslegungsheizlastKw = last };
        }
    }
}
