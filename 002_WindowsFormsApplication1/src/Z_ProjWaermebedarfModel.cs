namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Lastgangzeile eines Projekts (<c>Z_ProjektWaermebedarf</c>); Zeilen im Kühlkanal tragen
    /// die Deckung der Kühlung wie <see cref="Z_ProjektKaeltebedarfModel"/>.
    /// </summary>
    public class Z_ProjWaermebedarfModel
    {
        /// <summary>Die Zuordnung (Zeile der Tabelle).</summary>
        public int m_ID_Z;

        /// <summary>Bezeichnung der Zeile.</summary>
        public string m_szBezeichner = "";

        /// <summary>Der Kanal des Lastgangs, etwa „Kuehlung“.</summary>
        public string Kanal { get; set; }

        /// <summary>Die Art der Kälte (Raum- oder Prozesskälte).</summary>
        public string KaelteArt { get; set; }

        /// <summary>Der Kältespeicher, an den Prozesskälte gebunden ist; <c>null</c> ohne Bindung.</summary>
        public int? ID_Pufferspeicher { get; set; }

        /// <summary>Die Deckung: „zentral“ (auch leer) oder „split“.</summary>
        public string Deckung { get; set; }

        /// <summary>Der Weg der Leistungszahl beim Split-Gerät: „fest“ oder „linear“.</summary>
        public string EerWeg { get; set; }

        /// <summary>Leistungszahl des ersten Stützpunkts.</summary>
        public double? Eer1 { get; set; }

        /// <summary>Außentemperatur des ersten Stützpunkts in °C.</summary>
        public double? Taussen1 { get; set; }

        /// <summary>Leistungszahl des zweiten Stützpunkts (nur linear).</summary>
        public double? Eer2 { get; set; }

        /// <summary>Außentemperatur des zweiten Stützpunkts in °C (nur linear).</summary>
        public double? Taussen2 { get; set; }

        /// <summary>Der Energieträger des Stroms der Kühlung; <c>null</c> ohne eigene Wahl.</summary>
        public int? KuehlIdCarrier { get; set; }

        /// <summary>Die Kühlung hat einen eigenen Zähler.</summary>
        public bool KuehlEigenerZaehler { get; set; }
    }
}
