using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die berechneten Kennwerte eines Bauteilaufbaus nach DIN EN ISO 6946 an einem Bauteil:
    /// Wärmeübergangs- und Durchlasswiderstände je Schicht, bei inhomogenen Ebenen die Grenzen
    /// des Wärmedurchgangswiderstands, U-Wert und flächenbezogene Wärmekapazität. Ohne Ergebnis
    /// bleibt <see cref="U_WM2K"/> null und <see cref="Grund"/> nennt, was fehlt.
    /// </summary>
    public sealed record BauteilaufbauKennwerte
    {
        /// <summary>Die Neigung, mit der die Übergangswiderstände bestimmt sind, in Grad.</summary>
        public double NeigungGrad { get; init; }
        /// <summary>Innerer Wärmeübergangswiderstand in m²K/W.</summary>
        public double RSi_M2KW { get; init; }
        /// <summary>Äußerer Wärmeübergangswiderstand in m²K/W.</summary>
        public double RSe_M2KW { get; init; }
        /// <summary>Wärmedurchlasswiderstand je Schicht (Zeilen des Aufbaus) in m²K/W; null, wo eine Schicht offen ist oder entfällt.</summary>
        public IReadOnlyList<double?> RJeSchicht_M2KW { get; init; } = Array.Empty<double?>();
        /// <summary>Woher jede Schicht stammt; entfallene Schichten zählen nicht.</summary>
        public IReadOnlyList<Schichtherkunft> HerkunftJeSchicht { get; init; } = Array.Empty<Schichtherkunft>();
        /// <summary>Summe der Wärmedurchlasswiderstände der Schichten in m²K/W.</summary>
        public double? R_M2KW { get; init; }
        /// <summary>Wärmedurchgangswiderstand in m²K/W (bei inhomogenen Ebenen der Mittelwert).</summary>
        public double? RT_M2KW { get; init; }
        /// <summary>Oberer Grenzwert des Wärmedurchgangswiderstands bei inhomogenen Ebenen.</summary>
        public double? RT_Oben_M2KW { get; init; }
        /// <summary>Unterer Grenzwert des Wärmedurchgangswiderstands bei inhomogenen Ebenen.</summary>
        public double? RT_Unten_M2KW { get; init; }
        /// <summary>Relative Fehlerschranke des Mittelwerts als Bruch.</summary>
        public double? Fehlerschranke { get; init; }
        /// <summary>U-Wert in W/(m²K); null ohne Ergebnis.</summary>
        public double? U_WM2K { get; init; }
        /// <summary>Flächenbezogene Wärmekapazität aller wirksamen Schichten in kJ/(m²K).</summary>
        public double? Kapazitaet_KJM2K { get; init; }
        /// <summary>Raumseitig wirksame Wärmekapazität in kJ/(m²K).</summary>
        public double? KapazitaetWirksam_KJM2K { get; init; }
        /// <summary>Ob der Aufbau hinterlüftet ist (Normweg).</summary>
        public bool Hinterlueftet { get; init; }
        /// <summary>Rsi aus der Quelle des Aufbaus, sonst null.</summary>
        public double? RSiQuelle_M2KW { get; init; }
        /// <summary>Rse aus der Quelle des Aufbaus, sonst null.</summary>
        public double? RSeQuelle_M2KW { get; init; }
        /// <summary>U-Wert aus der Quelle des Aufbaus, sonst null.</summary>
        public double? UQuelle_WM2K { get; init; }
        /// <summary>Warum kein U-Wert vorliegt; leer mit Ergebnis.</summary>
        public string Grund { get; init; } = "";
    }
}
