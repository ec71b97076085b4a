namespace WindowsFormsApplication1
{
    /// <summary>Eine Zuordnung eines Stromverbrauchers zu einem Projekt (<c>Z_Projekt_Stromverbraucher</c>).</summary>
    public class Z_ProjektStromverbraucherModel
    {
        /// <summary>Die Zeile der Zuordnung.</summary>
        public int ID { get; set; }

        public int m_ID_Projekt;
        public int m_ID_Stromverbraucher;

        /// <summary>Bezeichnung des Verbrauchers in der Zuordnung.</summary>
        public string m_szVerbraucher = "";

        /// <summary>Der Betriebskalender; <c>null</c>, wo die Tabelle keinen führt.</summary>
        public int? ID_Betriebskalender { get; set; }

        /// <summary>Die Ferien des Gebäudes; <c>null</c>, wo die Tabelle keine führt.</summary>
        public int? ID_Gebaeude_Ferien { get; set; }
    }
}
