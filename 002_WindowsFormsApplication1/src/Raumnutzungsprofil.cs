using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Raumnutzungsprofil (<c>Tab_Raumnutzungsprofil</c>): Nummer und Bezeichnung, die
    /// Kennwerte der Nutzung (Zeiten, Sollwerte, Außenluft, Personen, Geräte, Beleuchtung) und die
    /// Vorgabezeilen und Stundenwerte, die es der Konditionierung mitgibt. Ein leerer Wert ist
    /// nicht belegt.
    /// </summary>
    public sealed partial class Raumnutzungsprofil
    {
        public string Nummer { get; set; }
        public string Bezeichner { get; set; }
        public string Beschreibung { get; set; }
        /// <summary>Beginn der Nutzung, volle Stunde 0 bis 24.</summary>
        public int? Nutzung_Von { get; set; }
        /// <summary>Ende der Nutzung, volle Stunde 0 bis 24.</summary>
        public int? Nutzung_Bis { get; set; }
        public int? Betrieb_Von { get; set; }
        public int? Betrieb_Bis { get; set; }
        /// <summary>Sieben Ziffern Montag bis Sonntag, 1 = genutzt (etwa 1111100).</summary>
        public string Nutzungstage_Woche { get; set; }
        public int? Nutzungstage_Jahr { get; set; }
        public bool? Feiertage_Wie_Sonntag { get; set; }
        /// <summary>Heizsollwert in °C.</summary>
        public double? Heiz_Soll { get; set; }
        public double? Heiz_Soll_Ausserhalb { get; set; }
        public bool? Heiz_Aus_Ausserhalb { get; set; }
        /// <summary>Kühlsollwert in °C.</summary>
        public double? Kuehl_Soll { get; set; }
        public double? Kuehl_Soll_Ausserhalb { get; set; }
        public bool? Kuehl_Aus_Ausserhalb { get; set; }
        public double? Aussenluft { get; set; }
        /// <summary>Die Einheit der Außenluft: <c>m3/hm2</c> oder <c>1/h</c>.</summary>
        public string Aussenluft_Einheit { get; set; }
        public double? Aussenluft_Ausserhalb { get; set; }
        /// <summary>Außenluft je Person in m³/(h·Person).</summary>
        public double? Aussenluft_Person { get; set; }
        /// <summary>Fläche je Person in m².</summary>
        public double? Personen_Flaeche { get; set; }
        /// <summary>Wärmeabgabe je Person in W.</summary>
        public double? Personen_Waerme { get; set; }
        public double? Personen_Anteil { get; set; }
        public double? Personen_Anteil_Ausserhalb { get; set; }
        /// <summary>Geräteleistung in W/m².</summary>
        public double? Geraete_Leistung { get; set; }
        public double? Geraete_Anteil { get; set; }
        public double? Geraete_Anteil_Ausserhalb { get; set; }
        /// <summary>Beleuchtungsleistung in W/m².</summary>
        public double? Beleuchtung_Leistung { get; set; }
        public double? Beleuchtung_Anteil { get; set; }

        /// <summary>Die Vorgabezeilen des Profils.</summary>
        public List<Vorgabezeile> Zeilen { get; set; } = new();
        /// <summary>Die Stundenwerte des Profils je Größe und Tagesart.</summary>
        public List<Raumnutzungsstunden> Stunden { get; set; } = new();
        /// <summary>Das Profil gehört zur ausgelieferten Saat.</summary>
        public bool Ausgeliefert { get; set; }

        /// <summary>
        /// Die Kennwerte in der Reihenfolge von <see cref="RaumnutzungSchema.SPALTEN_KENNWERTE"/>;
        /// Wahrheitswerte bleiben Wahrheitswerte, nicht belegte Werte <c>null</c>.
        /// </summary>
        public IReadOnlyList<object> Kennwerte() => new object[]
        {
            Nutzung_Von, Nutzung_Bis, Betrieb_Von, Betrieb_Bis, Nutzungstage_Woche,
            Nutzungstage_Jahr, Feiertage_Wie_Sonntag, Heiz_Soll, Heiz_Soll_Ausserhalb,
            Heiz_Aus_Ausserhalb, Kuehl_Soll, Kuehl_Soll_Ausserhalb,
            Kuehl_Aus_Ausserhalb, Aussenluft, Aussenluft_Einheit, Aussenluft_Ausserhalb,
            Personen_Flaeche, Personen_Waerme, Personen_Anteil, Personen_Anteil_Ausserhalb,
            Geraete_Leistung, Geraete_Anteil, Geraete_Anteil_Ausserhalb,
            Beleuchtung_Leistung, Beleuchtung_Anteil,
        };
    }

    /// <summary>Die 24 Stundenwerte einer Größe an einer Tagesart eines Raumnutzungsprofils.</summary>
    public sealed record Raumnutzungsstunden(Konditionierungsgroesse Groesse, string Tagesart, IReadOnlyList<double> Werte);
}
