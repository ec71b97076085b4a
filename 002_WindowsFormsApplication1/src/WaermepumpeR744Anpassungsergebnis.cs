using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ergebnis des Anpassens eines Datenblatts. Ablehnung nennt den Grund, aus dem
    /// das Datenblatt nicht übernommen wird; Geraet ist das angepasste
    /// Wärmepumpenmodell, Rueckfall das Ausgangsmodell.
    /// </summary>
    public sealed record WaermepumpeR744Anpassungsergebnis
    {
        /// <summary>True, wenn keine Ablehnung vorliegt.</summary>
        public bool Ok => Ablehnung is null;

        /// <summary>
        /// Null means the datasheet is accepted. Any text rejects it, and Wirksam then falls back
        /// to Rueckfall.
        /// </summary>
        public string? Ablehnung { get; init; }

        /// <summary>Das angepasste Wärmepumpenmodell.</summary>
        public WaermepumpeR744Geraet Geraet { get; init; }

        /// <summary>Das Ausgangsmodell, das bei einer Ablehnung gilt.</summary>
        public WaermepumpeR744Geraet Rueckfall { get; init; }

        /// <summary>Geraet bei Erfolg, sonst das Ausgangsmodell.</summary>
        public WaermepumpeR744Geraet Wirksam => Ok ? Geraet : Rueckfall;

        /// <summary>Kennzeichen der wirksamen Daten: DATENBLATT oder VORGABE.</summary>
        public string Herkunft { get; init; } = "VORGABE";

        /// <summary>
        /// Always true once fitting has run. It stays false when the result was rejected before
        /// fitting.
        /// </summary>
        public bool EtaIsAngepasst { get; init; }

        /// <summary>
        /// Set only when at least two points allowed the approach to be fitted.
        /// </summary>
        public bool ApproachAngepasst { get; init; }

        /// <summary>
        /// Set only when four or more points with at least two different source temperatures
        /// allowed the slope of the volumetric efficiency to be fitted.
        /// </summary>
        public bool LambdaVAngepasst { get; init; }

        /// <summary>Größte Abweichung über allen Punkten.</summary>
        public double GroessteAbweichung { get; init; } = double.NaN;

        /// <summary>Abweichung am Nennpunkt.</summary>
        public double NennAbweichung { get; init; } = double.NaN;

        /// <summary>
        /// Hinweise zum Bericht, ohne dass das Modell abgelehnt wird.
        /// </summary>
        public IReadOnlyList<string> Hinweise { get; init; } = System.Array.Empty<string>();
    }
}
