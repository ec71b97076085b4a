using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using Zeichenmodelle = WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation
{
    /// <summary>
    /// Die Laufsteuerung einer Seite, die die Simulation anstößt (Simulationsansicht, Startseiten-Reiter):
    /// sie sagt, ob und warum kein Lauf starten kann, hält während des Laufs die Laufsperre der Dienste
    /// und reicht Fortschritt und Abbruch der montierten Ergebnisseite durch.
    /// </summary>
    public sealed class SimulationLaufsteuerung
    {
        private readonly object _besitzer;
        private readonly Func<SimulationAnsichtDienste?> _dienste;
        private readonly Func<bool> _ungespeichert;
        private readonly Func<SimulationErgebnisSeite?> _seite;
        private bool _laeuft;

        /// <param name="besitzer">Die Seite, die die Laufsperre während ihres Laufs hält.</param>
        /// <param name="dienste">Liest die aktuellen Dienste der Ansicht.</param>
        /// <param name="ungespeichert">Meldet ungespeicherte Änderungen der Konfiguration.</param>
        /// <param name="seite">Liest die montierte Ergebnisseite.</param>
        public SimulationLaufsteuerung(object besitzer, Func<SimulationAnsichtDienste?> dienste,
            Func<bool> ungespeichert, Func<SimulationErgebnisSeite?> seite)
        {
            _besitzer = besitzer;
            _dienste = dienste;
            _ungespeichert = ungespeichert;
            _seite = seite;
        }

        /// <summary>
        /// Der Grund, aus dem kein Lauf starten kann, leer, wenn nichts sperrt: zuerst der Grund der
        /// Dienste, dann ungespeicherte Konfiguration, dann ein Lauf, der die Laufsperre hält.
        /// </summary>
        public string Sperrgrund
        {
            get
            {
                var dienste = _dienste();
                var grund = dienste?.Sperrgrund?.Invoke();
                if (!string.IsNullOrEmpty(grund)) return grund;
                if (_ungespeichert()) return MyResource.Resource.SIM_ANSICHT_LAUF_GESPERRT_KONFIG;
                if (dienste?.Laufsperre is { } sperre && sperre.Fremd(_besitzer)) return MyResource.Resource.SIMERG_LAUF_LAEUFT;
                return "";
            }
        }

        /// <summary>Ein Lauf dieser Seite ist aktiv (angestoßen oder auf der Ergebnisseite).</summary>
        public bool Laeuft => _laeuft || _seite()?.Laeuft == true;

        /// <summary>Ein Lauf kann starten: es gibt Ergebnis-Parameter, nichts sperrt und kein Lauf ist aktiv.</summary>
        public bool Frei => _dienste()?.Ergebnis is not null && Sperrgrund.Length == 0 && !Laeuft;

        /// <summary>Der laufende Lauf lässt sich abbrechen.</summary>
        public bool AbbruchMoeglich => Laeuft && _seite()?.AbbruchMoeglich == true;

        /// <summary>Der Laufanteil in 0…1 oder null (dann kreist der Balken).</summary>
        public double? Anteil => _seite()?.Anteil;

        /// <summary>Die Fortschritts-Unterschrift der Ergebnisseite.</summary>
        public string Fortschrittstext => _seite()?.Fortschrittstext ?? "";

        /// <summary>
        /// Startet den Lauf auf der montierten Ergebnisseite, wenn er frei ist und die Laufsperre zu
        /// haben ist; die Sperre wird nach dem Lauf, auch nach einem Fehler, wieder freigegeben.
        /// </summary>
        public async Task Starten()
        {
            if (!Frei || _seite() is not { } seite) return;
            var sperre = _dienste()?.Laufsperre;
            if (sperre is not null && !sperre.Anmelden(_besitzer)) return;
            _laeuft = true;
            try
            {
                await seite.LaufStarten();
            }
            finally
            {
                _laeuft = false;
                sperre?.Abmelden(_besitzer);
            }
        }

        /// <summary>Bricht den laufenden Lauf der Ergebnisseite ab.</summary>
        public void Abbrechen()
        {
            if (Laeuft) _seite()?.LaufAbbrechen();
        }
    }
}
