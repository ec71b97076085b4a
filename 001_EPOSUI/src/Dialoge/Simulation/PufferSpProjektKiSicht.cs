/*
 * Exposes each field of the buffer storage property dialog's field state as a readable and
 * writable property for the AI assistant. Every read goes through S, which asks the supplied
 * delegate for the current PufferEigenschaftenStand, so nothing is cached here and a replaced
 * state object is picked up at once. Every write goes through Setzen, which changes that state and
 * then runs the touched and display callbacks. The usage flags share one sorted list of usage
 * numbers, which Nutzung rebuilds on each change before handing it to the state. Ueber fills the
 * four delegates this class reads.
 */
namespace EPOS.UI.Dialoge.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using KiKern;

    /// <summary>
    /// Die Sicht des KI-Assistenten auf die Eigenschaften eines Pufferspeichers im Projekt: jede
    /// Eigenschaft liest und schreibt den Feldbestand (<see cref="PufferEigenschaftenStand"/>)
    /// des Dialogs. Jedes Setzen merkt die Zeile als berührt und frischt die Anzeige auf.
    /// </summary>
    public sealed class PufferSpProjektKiSicht
    {
        /// <summary>
        /// Usage numbers as they appear in the state's KlassenSet list; the cooling number is taken
        /// from PufferEigenschaftenStand.NUTZUNG_KAELTE instead of being defined here.
        /// </summary>
        private const int HEIZUNG = 0;
        private const int BRAUCHWASSER = 1;
        private const int PROZESS = 2;

        /// <summary>
        /// Called anew on every access through S, so each property sees whatever state object the
        /// dialog holds at that moment.
        /// </summary>
        private Func<PufferEigenschaftenStand> _stand;
        /// <summary>
        /// Invoked after every write through Setzen; both callbacks are called null-conditionally,
        /// so a missing one is skipped.
        /// </summary>
        private Action _beruehrt;
        private Action _anzeigen;
        /// <summary>
        /// Source of the discharge priority choices; if it is null, the choice list reads as an
        /// empty array.
        /// </summary>
        private Func<IReadOnlyList<KiWahleintrag>> _prioritaeten;

        /// <summary>Die Sicht über den Feldbestand, den <paramref name="stand"/> jeweils liefert.</summary>
        public static PufferSpProjektKiSicht Ueber(Func<PufferEigenschaftenStand> stand, Action beruehrt,
            Action anzeigen, Func<IReadOnlyList<KiWahleintrag>> prioritaeten) =>
            new PufferSpProjektKiSicht { _stand = stand, _beruehrt = beruehrt, _anzeigen = anzeigen, _prioritaeten = prioritaeten };

        /// <summary>
        /// Each use calls the delegate again; Setzen uses it once per write.
        /// </summary>
        private PufferEigenschaftenStand S => _stand();

        /// <summary>
        /// Applies the change first, then marks the row as touched, then refreshes the display, so
        /// the refresh sees the new value. If the change throws, neither callback runs.
        /// </summary>
        private void Setzen(Action<PufferEigenschaftenStand> setzen)
        {
            setzen(S);
            _beruehrt?.Invoke();
            _anzeigen?.Invoke();
        }

        /// <summary>
        /// Removes every occurrence of the usage number, appends it once if it is switched on, and
        /// sorts ascending. Example: [0, 2] with Nutzung(1, true) becomes [0, 2, 1], then [0, 1,
        /// 2]; Nutzung(0, false) on that gives [1, 2]. Writing a flag to its current value still
        /// writes and runs both callbacks.
        /// </summary>
        private void Nutzung(int nutzung, bool an)
        {
            // ToList builds a new list, so the state's own list is not changed before
            // KlassenSetSetzen receives the result.
            var set = S.KlassenSet.Where(n => n != nutzung).ToList();
            if (an) set.Add(nutzung);
            set.Sort();
            // The stand decides how Kälte and the other usages exclude each other.
            Setzen(s => s.KlassenSetSetzen(set));
        }

        /// <summary>
        /// A null name is stored as an empty string.
        /// </summary>
        public string Bezeichner { get => S.Bezeichner; set => Setzen(s => s.Bezeichner = value ?? ""); }
        /// <summary>
        /// Each usage flag reads through Hat and writes through Nutzung, so switching one keeps the
        /// others in the list.
        /// </summary>
        public bool NutzungHeizung { get => S.Hat(HEIZUNG); set => Nutzung(HEIZUNG, value); }
        public bool NutzungBrauchwasser { get => S.Hat(BRAUCHWASSER); set => Nutzung(BRAUCHWASSER, value); }
        public bool NutzungProzess { get => S.Hat(PROZESS); set => Nutzung(PROZESS, value); }
        public bool NutzungKaelte { get => S.Hat(PufferEigenschaftenStand.NUTZUNG_KAELTE); set => Nutzung(PufferEigenschaftenStand.NUTZUNG_KAELTE, value); }
        /// <summary>Das Volumen in l.</summary>
        public int? Volumen { get => S.Volumen; set => Setzen(s => s.Volumen = value); }
        /// <summary>
        /// Stored in the state as Verluste.
        /// </summary>
        public double? Bereitschaftsverluste { get => S.Verluste; set => Setzen(s => s.Verluste = value); }
        public int? Vorlauf { get => S.Vorlauf; set => Setzen(s => s.Vorlauf = value); }
        public int? Ruecklauf { get => S.Ruecklauf; set => Setzen(s => s.Ruecklauf = value); }
        /// <summary>
        /// The four thresholds map to SchwelleEin, SchwelleAus, SchwelleNachrang and
        /// SchwelleReserve in the state.
        /// </summary>
        public double? Einschaltschwelle { get => S.SchwelleEin; set => Setzen(s => s.SchwelleEin = value); }
        public double? Abschaltschwelle { get => S.SchwelleAus; set => Setzen(s => s.SchwelleAus = value); }
        public double? SchwelleNachrangig { get => S.SchwelleNachrang; set => Setzen(s => s.SchwelleNachrang = value); }
        public double? Mindestfuellstand { get => S.SchwelleReserve; set => Setzen(s => s.SchwelleReserve = value); }
        /// <summary>
        /// The value is not checked against EntladeprioritaetWahl here.
        /// </summary>
        public int? Entladeprioritaet { get => S.Entladeprio; set => Setzen(s => s.Entladeprio = value); }
        /// <summary>Die wählbaren Entladeprioritäten.</summary>
        public IReadOnlyList<KiWahleintrag> EntladeprioritaetWahl => _prioritaeten?.Invoke() ?? Array.Empty<KiWahleintrag>();
        public double? Hoehe { get => S.Hoehe; set => Setzen(s => s.Hoehe = value); }
        public double? Lambda { get => S.Lambda; set => Setzen(s => s.Lambda = value); }
        public double? NutztemperaturBw { get => S.TNutzBW; set => Setzen(s => s.TNutzBW = value); }
        public double? EntnahmehoeheHeizung { get => S.EntnahmeHeizung; set => Setzen(s => s.EntnahmeHeizung = value); }
        public double? EntnahmehoeheBrauchwasser { get => S.EntnahmeBW; set => Setzen(s => s.EntnahmeBW = value); }
        public double? EntnahmehoeheProzess { get => S.EntnahmeProzess; set => Setzen(s => s.EntnahmeProzess = value); }
        public double? Ladeleistung { get => S.Ladeleistung; set => Setzen(s => s.Ladeleistung = value); }
        public double? Entladeleistung { get => S.Entladeleistung; set => Setzen(s => s.Entladeleistung = value); }
        public int? Schichten { get => S.Schichten; set => Setzen(s => s.Schichten = value); }
        /// <summary>Gelten die Bereitschaftsverluste nach der Temperatur (sonst als fester Wert)?</summary>
        public bool BereitschaftNachTemperatur { get => S.BereitschaftWeg == 1; set => Setzen(s => s.BereitschaftWeg = value ? 1 : 0); }
        public double? Aufstellraum { get => S.Aufstellraum; set => Setzen(s => s.Aufstellraum = value); }
        /// <summary>Die Anteile der Zonen, wie der Dialog sie als Text führt.</summary>
        public string Zonenanteile { get => S.Anteile; set => Setzen(s => s.Anteile = value ?? ""); }
        /// <summary>
        /// Switching the module off does not clear FwmGraedigkeit here.
        /// </summary>
        public bool Frischwassermodul { get => S.Fwm; set => Setzen(s => s.Fwm = value); }
        public double? FwmGraedigkeit { get => S.FwmGraedigkeit; set => Setzen(s => s.FwmGraedigkeit = value); }
    }
}
