/*
 * Holds one heat pump's R744 parameters as nullable values, so an unset field stays null instead
 * of becoming zero, and decides from the process path alone whether the R744 cycle is computed.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die R744-Parameter einer Wärmepumpe (1:1 zum Gerät): Kreisprozessweg, Temperaturabstände,
    /// Grenzen, Verdichterkennwerte, Nennpunkt, Systemvariante und Herkunft der Anpassung.
    /// </summary>
    public sealed class WaermepumpeR744Model
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable, unlike IdWp, so a record can exist without a project reference.
        /// </summary>
        public int? IdProjekt { get; set; }
        public int IdWp { get; set; }

        /// <summary>„R744“, wenn der R744-Kreisprozess gerechnet wird.</summary>
        public string Kreisprozess_Weg { get; set; }
        /// <summary>
        /// Null here means no difference was entered, which is not the same as 0 K.
        /// </summary>
        public double? Gaskuehler_Approach_K { get; set; }
        public double? Pinch_K { get; set; }
        public double? Verdampfer_Graedigkeit_K { get; set; }
        public double? Ueberhitzung_K { get; set; }
        public double? Unterkuehlung_K { get; set; }
        /// <summary>
        /// The limits and compressor values below are nullable doubles as well, so a computation
        /// has to decide how to treat null before using them.
        /// </summary>
        public double? Hochdruck_Max_bar { get; set; }
        public double? EtaIs_a { get; set; }
        public double? EtaIs_b { get; set; }
        public double? LambdaV_a { get; set; }
        public double? LambdaV_b { get; set; }
        public double? Druckverhaeltnis_Max { get; set; }
        public double? Nenn_Quelle_C { get; set; }
        public double? Nenn_Vorlauf_C { get; set; }
        public double? Nenn_Ruecklauf_C { get; set; }
        public double? Guetegrad_Max { get; set; }
        public double? Variantenfaktor { get; set; }
        public string Systemvariante { get; set; }
        public double? EjektorWirkungsgrad { get; set; }
        public double? MitteldruckBar { get; set; }
        public double? MitteldruckMaxBar { get; set; }
        /// <summary>
        /// Null is a third state beside true and false, so a plain bool test must settle the unset
        /// case first.
        /// </summary>
        public bool? EjektorNurTranskritisch { get; set; }
        public double? Kennlinie_Guete { get; set; }
        public string Anpassung_Herkunft { get; set; }

        /// <summary>Ob der R744-Kreisprozess verwendet wird (Weg „R744“, außen Leerraum erlaubt).</summary>
        public bool KreisprozessAktiv =>
            string.Equals(Kreisprozess_Weg?.Trim(), "R744", System.StringComparison.Ordinal);
    }
}
