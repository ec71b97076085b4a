namespace WindowsFormsApplication1
{
    /// <summary>
    /// Modell-Metadaten-Zeile (tbl_EPOS-System_Import_Modell): Importquelle
    /// mit Format, Dateiname, Hash, Groesse und Schemastand sowie optional
    /// Nordwinkel mit Herkunft und Wohnnutzung.
    /// </summary>
    public class ImportquelleModel
    {
        /// <summary>
        /// Public fields with no properties. Schemastand, Programmfassung and Zonenregel have no
        /// initializer and stay null, unlike the string fields set to "".
        /// </summary>
        public int ID;
        public string Format = "";
        public string Dateiname = "";
        public string Hash = "";
        public long Groesse;
        public string Schemastand;
        public string Programmfassung;
        public string Zeitpunkt = "";
        public int ID_Gebaeude;

        public string Zonenregel;
        public int FehlendeEntitaeten;
        public double? NordwinkelGrad;
        /// <summary>
        /// Not nullable, so it keeps the enum's default value even while NordwinkelGrad is null.
        /// </summary>
        public Nordwinkelherkunft NordwinkelHerkunft;
        public bool? VerwendungWohnen;
    }

    /// <summary>
    /// Identifikationszuordnungs-Zeile (tbl_EPOS-System_Import_Zuordnung).
    /// Alle fachlichen Ebenen sind optional; die Mindestzuordnung ist der
    /// Bezug zur Importquelle.
    /// </summary>
    public class ImportzuordnungModel
    {
        public int ID;
        /// <summary>
        /// The only required reference; every other level may stay null.
        /// </summary>
        public int ID_Importquelle;
        public int? ID_Gebaeude;
        public int? ID_Zone;
        public int? ID_Bauteil;
        public int? ID_Aufbau;
        public int? ID_Baustoff;
        public string Quellkennung = "";
        public string Quelltyp = "";
    }
}
