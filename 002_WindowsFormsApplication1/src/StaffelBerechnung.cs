/*
 * Data holders for the component stack check: StaffelEingang describes one component with its
 * StaffelSchicht layers in build-up order, and StaffelErgebnis carries one result row.
 */
using System;
using System.Collections.Generic;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Schicht der Staffel: Dicke, Wärmeleitfähigkeit λ, Rohdichte ρ.
    /// </summary>
    public sealed class StaffelSchicht
    {
        public double Dicke { get; set; }

        /// <summary>
        /// Nullable, so a missing value stays null instead of becoming 0.
        /// </summary>
        public double? Lambda { get; set; }

        public double? Rho { get; set; }

        public bool Luft { get; set; }

        public string Gruppe { get; set; }

        public string Klasse { get; set; }

        /// <summary>Teil eines Schichten-Abschnitt-Stapels.</summary>
        public bool InAbschnitt { get; set; }
    }

    /// <summary>Eine Bauteilstaffel.</summary>
    public sealed class StaffelEingang
    {
        public string Name { get; set; }

        public string Beschreibung { get; set; }

        public string Infotext { get; set; }

        /// <summary>Bauteilart, z.B. "Außenwand", "Fenster", "Stütze".</summary>
        public string Bauteilart { get; set; }

        /// <summary>U-Wert-Quellwert aus den Schichten.</summary>
        public double? UQuelle { get; set; }

        /// <summary>G-Wert (nur Fensterstaffeln).</summary>
        public double? G { get; set; }

        /// <summary>
        /// Null when no surface resistance is given.
        /// </summary>
        public double? Rsi { get; set; }

        public double? Rse { get; set; }

        /// <summary>Abschnitt-Zähler des Bauteils.</summary>
        public int Abschnitte { get; set; }

        /// <summary>Haustechnik-Sonderauswahl.</summary>
        public bool Haustechnik { get; set; }

        /// <summary>Schichten des Hauptquerschnitts in Aufschichtungsreihenfolge.</summary>
        public List<StaffelSchicht> Schichten { get; } = new List<StaffelSchicht>();

        /// <summary>
        /// Get-only and created with the object, so it is never null but may be empty.
        /// </summary>
        public List<string> Knotentexte { get; } = new List<string>();
    }

    /// <summary>Eine Staffel-Prüfzeile.</summary>
    public sealed class StaffelErgebnis
    {
        /// <summary>
        /// An internal field rather than a property; it may be null, so it must be checked before
        /// it is called with a digit count.
        /// </summary>
        internal Func<int, string> MitStellen;

        public string Bauteilart { get; set; }

        public string Randbedingung { get; set; }

        public string Gruppe { get; set; }

        public string Klasse { get; set; }

        public string Bauweise { get; set; }

        /// <summary>
        /// Nullable: null when no age range is assigned.
        /// </summary>
        public Baualterspanne? Baualter { get; set; }

        /// <summary>
        /// Null when no U-value is set.
        /// </summary>
        public double? U { get; set; }

        public double? G { get; set; }

        public bool GeschossdeckeAusVorgabe { get; set; }

        public bool MitSchichten { get; set; }

        public string Name { get; set; }
    }
}
