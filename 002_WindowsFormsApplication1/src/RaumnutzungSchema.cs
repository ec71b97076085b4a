using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Die Spalten der Kennwerte eines Raumnutzungsprofils an <c>Tab_Raumnutzungsprofil</c>.</summary>
    public static class RaumnutzungSchema
    {
        /// <summary>
        /// Die Kennwertspalten (Name, Spaltenart) in der Reihenfolge von
        /// <see cref="Raumnutzungsprofil.Kennwerte"/>; Wahrheitswerte stehen als 1 oder 0.
        /// </summary>
        public static readonly IReadOnlyList<(string Name, string Definition)> SPALTEN_KENNWERTE = new[]
        {
            ("Nutzung_Von", "INTEGER"), ("Nutzung_Bis", "INTEGER"), ("Betrieb_Von", "INTEGER"), ("Betrieb_Bis", "INTEGER"),
            ("Nutzungstage_Woche", "TEXT"), ("Nutzungstage_Jahr", "INTEGER"), ("Feiertage_Wie_Sonntag", "INTEGER"),
            ("Heiz_Soll", "REAL"), ("Heiz_Soll_Ausserhalb", "REAL"), ("Heiz_Aus_Ausserhalb", "INTEGER"),
            ("Kuehl_Soll", "REAL"), ("Kuehl_Soll_Ausserhalb", "REAL"), ("Kuehl_Aus_Ausserhalb", "INTEGER"),
            ("Aussenluft", "REAL"), ("Aussenluft_Einheit", "TEXT"), ("Aussenluft_Ausserhalb", "REAL"),
            ("Personen_Flaeche", "REAL"), ("Personen_Waerme", "REAL"), ("Personen_Anteil", "REAL"),
            ("Personen_Anteil_Ausserhalb", "REAL"), ("Geraete_Leistung", "REAL"), ("Geraete_Anteil", "REAL"),
            ("Geraete_Anteil_Ausserhalb", "REAL"), ("Beleuchtung_Leistung", "REAL"), ("Beleuchtung_Anteil", "REAL"),
        };

        /// <summary>Ob <c>Tab_Zone</c> die Spalte <c>Nutzungsprofil</c> trägt.</summary>
        public static bool ZonenspalteVorhanden() => DataRepository.SpalteVorhanden("Tab_Zone", "Nutzungsprofil");
    }
}
