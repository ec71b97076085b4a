namespace WindowsFormsApplication1;

using System;

public sealed record Huellzeile(Huellbauteil Bauteil,
                              double?      Kennwert,
                              double?      Groesse)
        {
            /// <summary>
            /// Relies on the numeric order of Huellbauteil: members from value 5 upward count as
            /// thermal bridges.
            /// </summary>
            public bool    IstWaermebruecke => (int)Bauteil >= 5;
            /// <summary>
            /// A missing value counts as 0, so the row adds nothing; 0.3 × 12 gives 3.6.
            /// </summary>
            public double  LeitwertWK       => (Kennwert ?? 0) * (Groesse ?? 0);
        }

    /// <summary>
    /// Wahl des Rechenwegs im Gebäudeimport: VDI 6007 oder Tagesbilanz.
    /// </summary>
    public static class Gebaeuderechenweg
    {
        /// <summary>
        /// Rechenweg, der gilt, wenn keine Angabe vorliegt.
        /// </summary>
        public static string OhneAngabe { get { return "VDI6007"; } }

        /// <summary>
        /// Der Rechenweg, der zur Ausgabe führt.  Unbekannte oder abweichend geschriebene
        /// Angaben fallen auf die Tagesbilanz zurück.
        /// </summary>
        public static string Wirksam(string modell)
        {
            // Null means VDI6007; comparison is exact, so "vdi6007" or "VDI 6007" become
            // TAGESBILANZ.
            return string.Equals(modell ?? OhneAngabe, "VDI6007", System.StringComparison.Ordinal)
                ? "VDI6007" : "TAGESBILANZ";
        }

        /// <summary>Ist der Rechenweg nach VDI 6007 gewählt?</summary>
        public static bool IstVdi6007(string modell) { return Wirksam(modell) == "VDI6007"; }
    }
