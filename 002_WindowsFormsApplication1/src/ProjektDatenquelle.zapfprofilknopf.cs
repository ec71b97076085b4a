using System;
using System.Collections.Generic;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Zapfprofilknopf des Brauchwasser-Profildialogs (<see cref="BedarfsProfileDialog.ZapfprofilGaben"/>):
    /// verbunden mit dem Zapfprofil des Projekts (<see cref="ZapfprofilOeffnenWeg"/>), das Ergebnis
    /// geht über <see cref="BedarfsProfileDialog.ZapfprofilUebernommen"/> in die Zonen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Setzt in die Gaben eines Brauchwasser-Profildialogs das Öffnen des Zapfprofils und das
        /// Übernehmen seines Ergebnisses; ohne Zapfprofil (kein gespeichertes Projekt, keine Zonentabelle)
        /// statt dessen dessen Grund als Sperrgrund des Knopfs.
        /// </summary>
        internal static void ZapfprofilGabenSetzen(IDictionary<string, object> gaben, int idProjekt)
        {
            Func<string, ZapfprofilOeffnung> oeffnen = ZapfprofilOeffnenWeg(idProjekt);
            ZapfprofilOeffnung probe = oeffnen("");
            if (probe.Gaben == null)
            {
                gaben[nameof(BedarfsProfileDialog.ZapfprofilSperrgrund)] = probe.Grund;
                return;
            }
            gaben[nameof(BedarfsProfileDialog.ZapfprofilGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() => oeffnen("").Gaben);
            gaben[nameof(BedarfsProfileDialog.ZapfprofilUebernommen)] = (Action<ZapfprofilErgebnisDaten>)(e => probe.Uebernehmen(e));
            // Die gespeicherten Zonen geben die Option „Zapfprofil“ frei und lassen den Knopf „bearbeiten“ sagen.
            gaben[nameof(BedarfsProfileDialog.ZapfprofilZonen)] = ZapfprofilSatz(idProjekt).Eingabe.Zonen.Count;
            // Nach der Übergabe der Zapfprofil-Auslegung die Pufferauslegung, wie auf der Simulationsseite.
            gaben[nameof(BedarfsProfileDialog.PufferAuslegungOeffnen)] = (Action)(() => PufferauslegungBrauchwasser(idProjekt));
        }
    }
}
