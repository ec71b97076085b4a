/*
 * A plain data holder of public fields with no behaviour, grouped by the existing comments into
 * buffer-storage, heat-pump and ground-source values.
 */
using System.Text.Json;

namespace WindowsFormsApplication1
{
    public sealed class QuelleErgebnis
    {
        public bool IstWaermepumpe;
        /// <summary>
        /// String fields start as empty strings, so a new instance holds no null text until a
        /// caller assigns one.
        /// </summary>
        public string Typ = "";
        public double Temperatur;

        // Pufferspeicher
        public int IdPuffer;
        public string Pufferspeicher = "";

        // Wärmepumpe
        public string TemperaturModus = "";
        public double Quelltemperatur;
        public double Spreizung;
        public double Regeneration;
        public bool Unbegrenzt;
        public string CsvPfad = "";
        /// <summary>
        /// Nullable, so an unset value stays distinct from zero.
        /// </summary>
        public double? Anschlusshoehe;
        public int VorlaufAnlage;
        public int RuecklaufAnlage;

        // Erdreich-WP
        public string Quellsystem = "";
        public int IdQuellprofil;
        public string Bodentyp = "";
        public double Tiefe;
        public double Flaeche;
        public int Anzahl;
        public double SpreizungErdreich;
    }
}
