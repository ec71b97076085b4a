using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zeile von <c>Tab_Gebaeude</c>: die Projektkopie eines Gebäudes mit den Vorgaben, die
    /// das Gebäudemodell liest. Die Spalte <c>ID</c> steht in <see cref="ID_Gebaeude"/>.
    /// </summary>
    public class ProjektGebaeudeModel
    {
        public int ID_Gebaeude { get; set; }
        public int ID_Projekt { get; set; }
        public int ID_ProjektGebaeude { get; set; }
        public string Gebaeudename { get; set; } = "";
        public string Wohngebaeude_Nicht_Wohngebaeude { get; set; }
        public double Nutzflaeche { get; set; }
        /// <summary>Die Raumhöhe des Gebäudes in m; <c>null</c> ohne Angabe (ein Gebäude mit Zonen führt sie je Zone).</summary>
        public double? Raumhoehe { get; set; }
        public double Fensterdurchlassgrad { get; set; }

        /// <summary>Der Heizsollwert am Tag in °C; <c>null</c> ohne Angabe (dann gilt der Katalogwert der Verwendung).</summary>
        public double? Raumsolltemperatur_Tag { get; set; }
        /// <summary>Der Heizsollwert in der Nacht in °C; <c>null</c> ohne Angabe (dann gilt der Tageswert).</summary>
        public double? Raumsolltemperatur_Nachtabsenkung { get; set; }
        public double? Raumsolltemperatur_Wochenende { get; set; }
        public double? Raumsolltemperatur_Ferien { get; set; }
        public double? Nachtabsenkung_Beginn { get; set; }
        public double? Nachtabsenkung_Ende { get; set; }
        public double Ferien { get; set; }
        public double? Ferienbeginn_1 { get; set; }
        public double? Ferienende_1 { get; set; }
        public double? Ferienbeginn_2 { get; set; }
        public double? Ferienende_2 { get; set; }
        public double? Ferienbeginn_3 { get; set; }
        public double? Ferienende_3 { get; set; }
        public double? Ferienbeginn_4 { get; set; }
        public double? Ferienende_4 { get; set; }
        public string Feiertagsland { get; set; }

        public double? Heizung_Strahlungsanteil { get; set; }
        public double? Heizleistung_Max { get; set; }
        public double? Innere_Lasten_Konvektiv { get; set; }
        public string Regelgroesse { get; set; }
        public double? Aufheizzeit_Manuell_H { get; set; }
        public bool Heizkreis_Aktiv { get; set; }
        public bool Heizkurve_Aktiv { get; set; }

        public bool Sommerlueftung { get; set; }
        /// <summary>Der Luftwechsel der Sommerlüftung [1/h]; ohne Wert im Satz die Vorgabe des Schritts (die Spalte lässt nur &gt; 0 oder leer zu).</summary>
        public double Sommerlueftung_Luftwechsel { get; set; } = GebaeudeSommerlueftungSchema.LUFTWECHSEL_VORGABE_H;
        public double Sommerlueftung_Abstand_K { get; set; }
        public bool Sonnenschutz_Heiztag_Offen { get; set; }

        public bool Kuehlung_Aktiv { get; set; }
        public double? Kuehl_Sollwert { get; set; }
        public double? Kuehl_Sollwert_Nacht { get; set; }
        public double? Kuehlleistung_Max { get; set; }
        public bool Kuehluebergabe_Aktiv { get; set; }
        public bool Kuehlkurve_Aktiv { get; set; }

        public double? Waermerueckgewinnung { get; set; }

        // Die Vorgaben der Hülle für Bauteile ohne eigenen Wert (Rahmenanteil und Verschattung der Fenster,
        // Anteil der Masse außen am Speicherknoten); null ohne Angabe.
        public double? Rahmenanteil { get; set; }
        public double? Verschattungsfaktor { get; set; }
        public double? Masseanteil_Aussen { get; set; }
        /// <summary>Die Fläche je Nutzer in m²; eine Zone ohne eigene innere Gewinne trägt Nutzfläche / Fläche je Nutzer Personen zu 70 W.</summary>
        public double? Flaeche_Nutzer { get; set; }
        public double? Luftwechselrate { get; set; }

        /// <summary>Der Rechenweg (<c>VDI6007</c> oder <c>TAGESBILANZ</c>, <see cref="Gebaeuderechenweg"/>).</summary>
        public string Gebaeude_Modell { get; set; }

        // Übergabe und Auslegung der Heizung und der Kühlung (Gebäudeanlage).
        public string Uebergabe_Art { get; set; }
        public double? Uebergabe_Exponent { get; set; }
        public double? Uebergabe_Leistung_Nenn { get; set; }
        public double? Auslegung_Vorlauf { get; set; }
        public double? Auslegung_Ruecklauf { get; set; }
        public double? Auslegung_Raumtemperatur { get; set; }
        public double? Auslegung_Aussentemperatur { get; set; }
        public double? Heizkurve_Niveau { get; set; }
        public double? Heizkurve_Steilheit { get; set; }
        public double? Heizkurve_Raumeinfluss { get; set; }
        public double? Regler_Proportionalband { get; set; }
        public string Sollwertprofil { get; set; }
        public string Kuehl_Uebergabe_Art { get; set; }
        public double? Kuehl_Uebergabe_Exponent { get; set; }
        public double? Kuehl_Uebergabe_Leistung_Nenn { get; set; }
        public double? Kuehl_Auslegung_Vorlauf { get; set; }
        public double? Kuehl_Auslegung_Ruecklauf { get; set; }
        public double? Kuehl_Auslegung_Raumtemperatur { get; set; }
        public double? Kuehl_Vorlaufgrenze { get; set; }
        public double? Kuehlkurve_Fusspunkt { get; set; }
        public double? Kuehlkurve_Raumeinfluss { get; set; }
        public double? Kuehlkurve_Auslegung_Weg { get; set; }
        public double? Kuehlkurve_Auslegung_Aussen { get; set; }
        public double? Luftwechsel_Infiltration { get; set; }
        public double? Luftwechsel_Nutzer { get; set; }

        /// <summary>Länge des Anschlusses Außenwand/Kellerdecke in m (Umfang zum Erdreich).</summary>
        public double Abmessung_Anschluß_Außenwand_Kellerdecke { get; set; }

        // Die Hülle des Einzonenmodells (ohne Zonen): Flächen in m², U-Werte in W/(m²K), ψ in W/(mK), Längen in m.
        public int? Baujahr { get; set; }
        public string Energiestandard { get; set; }
        public double? Fensterflaeche_Nord { get; set; }
        public double? Fensterflaeche_Ost { get; set; }
        public double? Fensterflaeche_Sued { get; set; }
        public double? Fensterflaeche_West { get; set; }
        public double? Flaeche_Außenwand { get; set; }
        public double? Dachflaeche { get; set; }
        public double? Grundflaeche { get; set; }
        public double? Sonstige_Flaechen { get; set; }
        public double? k_Wert_Außenwand { get; set; }
        public double? k_Wert_Fenster { get; set; }
        public double? k_Wert_Dachflaeche { get; set; }
        public double? k_Wert_Grundflaeche { get; set; }
        public double? k_Wert_Sonstiges { get; set; }
        public double? WBVK_Fenster_Wand { get; set; }
        public double? WBVK_Außenwand_Kellerdecke { get; set; }
        public double? WBVK_Wand_Dach { get; set; }
        public double? Abmessung_Anschluß_Fenster_Wand { get; set; }
        public double? Abmessung_Anschluß_Wand_Dach { get; set; }
        /// <summary>Wirksamer U-Wert gegen Erdreich in W/(m²K); grenzt die Grundfläche an das Erdreich, rechnet das Einzonenmodell mit ihm statt mit <see cref="k_Wert_Grundflaeche"/>.</summary>
        public double? Erdreich_U_Wirksam { get; set; }
        public double? Kellertemperatur { get; set; }
        /// <summary>Woran die Grundfläche grenzt (<c>ERDREICH</c>, <c>KELLER</c>, <c>AUSSENLUFT</c>); am Keller rechnet das Einzonenmodell gegen <see cref="Kellertemperatur"/>.</summary>
        public string Grundflaeche_Randbedingung { get; set; }
        /// <summary>Höchste zulässige Raumtemperatur in °C; <c>null</c> oder 0 ohne Angabe.</summary>
        public double? Maximaleraumtemperatur { get; set; }

        // Die Angaben der Tagesbilanz (GebaeudeTagesbilanz).
        /// <summary>Die wirksame Wärmespeicherfähigkeit je m² Nutzfläche in Wh/(m²K); <c>null</c> oder 0 ohne Angabe.</summary>
        public int? Bauweise { get; set; }
        /// <summary>Die Bauart des Gebäudeeditors als Listenplatz (<see cref="Gebaeudebauweise"/>); ohne <see cref="Bauweise"/> gibt sie der Tagesbilanz die Speicherfähigkeit.</summary>
        public int? Bauart { get; set; }
        /// <summary>Die inneren Wärmegewinne des Gebäudes in W/m² Nutzfläche; <c>null</c> ohne Angabe.</summary>
        public double? Interne_Waermegewinne { get; set; }
        /// <summary>Der Gebäudetyp (<c>Tab_Gebaeudetyp_STAMM.Bezeichner</c>), dessen Kurven die Tageslast auf die Stunden verteilen.</summary>
        public string Gebaeudetyp { get; set; }

        /// <summary>Die Zonen des Gebäudes; <c>null</c>, solange keine gesetzt sind.</summary>
        internal IReadOnlyList<GebaeudeZonensatz> Zonen { get; set; }

        /// <summary>Die Luftströme zwischen den Zonen; <c>null</c> ohne.</summary>
        internal IReadOnlyList<Zonenluftstrom> Zonenluftstroeme { get; set; }
    }
}
