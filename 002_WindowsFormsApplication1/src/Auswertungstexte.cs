using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Die Texte der Auswertungen in der Sprache der Oberfläche, je Bereich gruppiert.</summary>
    public static class Auswertungstexte
    {
        /// <summary>Die Texte der Simulationsauswertung.</summary>
        public static class Sim
        {
            /// <summary>Der Hilfsstrom der Kältemaschinen.</summary>
            public static string UebHilfsstrom => Resource.SIMERG_SEGMENT_HILFSSTROM;
            /// <summary>Der Taktstrom der Kältemaschinen.</summary>
            public static string UebTaktstrom => Resource.SIMERG_SEGMENT_TAKTSTROM;
        }
    }
}
