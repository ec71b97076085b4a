using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wertemengen und Spalten der Rückkühlwerke (<c>Tab_Rueckkuehlwerk_STAMM</c>) und die
    /// Zuordnungsspalten der Kälteanlagen in <c>Tab_Energieanlagen</c>.
    /// </summary>
    public static class RueckkuehlwerkSchema
    {
        /// <summary>Die Tabelle des Katalogs.</summary>
        public const string TAB_STAMM = "Tab_Rueckkuehlwerk_STAMM";

        /// <summary>Die Anlagentabelle, in der eine Kälteanlage ihr Rückkühlwerk nennt.</summary>
        public const string TAB_ANLAGEN = "Tab_Energieanlagen";

        /// <summary>Die Bauarten.</summary>
        public static readonly IReadOnlyList<string> BAUARTEN = new[]
        {
            "TROCKEN", "ADIABAT", "HYBRID", "KUEHLTURM_OFFEN", "KUEHLTURM_GESCHLOSSEN",
        };

        /// <summary>Wie die Annäherung an die Kühlgrenze der Last folgt.</summary>
        public static readonly IReadOnlyList<string> ANNAEHERUNG_WEGE = new[] { "FEST", "LASTABHAENGIG" };

        /// <summary>Die Regelungen des Ventilators.</summary>
        public static readonly IReadOnlyList<string> VENTILATOR_REGELUNGEN = new[] { "EIN_AUS", "STUFEN", "DREHZAHL" };

        /// <summary>Die Schaltungen der Freikühlung.</summary>
        public static readonly IReadOnlyList<string> FREIKUEHLUNG_SCHALTUNGEN = new[] { "PARALLEL", "REIHE" };

        /// <summary>Die Fachspalten des Katalogs in der Reihenfolge der CSV-Vorlage, zuletzt die Modulkosten.</summary>
        public static readonly IReadOnlyList<string> Fachspalten = new[]
        {
            "Bezeichner", "Beschreibung", "Bauart", "Nennleistung_kW", "Annaeherung_Nenn_K", "Annaeherung_Weg",
            "Ventilator_Nenn_kW", "Ventilator_Regelung", "Ventilator_Stufen", "Ventilator_Drehzahl_Min",
            "Befeuchtung_Wirkungsgrad", "Befeuchtung_Ab_C", "Verdunstung_Faktor", "Eindickung", "Drift_Anteil",
            "Freikuehlung_Schaltung", "Modulkosten",
        };

        /// <summary>
        /// Führt <c>Tab_Energieanlagen</c> die Spalten, mit denen eine Kälteanlage ihr Rückkühlwerk
        /// und die Art der Rückkühlung nennt?
        /// </summary>
        public static bool AnlagenspaltenVorhanden()
        {
            return DataRepository.TabelleVorhanden(TAB_ANLAGEN)
                && DataRepository.SpalteVorhanden(TAB_ANLAGEN, "ID_Rueckkuehlwerk")
                && DataRepository.SpalteVorhanden(TAB_ANLAGEN, "Rueckkuehlart");
        }
    }
}
