using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Kältemaschine mit ihren Kopfdaten (Stamm oder Projekt), der Kennlinie und den
    /// Zusatzdaten für Sorption und R744.
    /// </summary>
    public sealed class KaeltemaschineModel
    {
        public int Id { get; set; }
        /// <summary>Projekt der Projektmaschine; 0 im Katalog.</summary>
        public int IdProjekt { get; set; }
        public string Bezeichner { get; set; }
        public string Firma { get; set; }
        public string Typ { get; set; }
        public string Beschreibung { get; set; }
        public string Geraeteart { get; set; }
        public double? Nennkaelteleistung_kW { get; set; }
        public double? Nenn_EER { get; set; }
        public string Kaeltemittel { get; set; }
        public int? ID_Kaeltemittel { get; set; }
        public double? Kaeltemittel_GWP { get; set; }
        public double? Kaeltemittel_Fuellmenge_kg { get; set; }
        public string Rueckkuehlart { get; set; }
        public double? Mindestteillast_Prozent { get; set; }
        public double? Hilfsstrom_Rueckkuehlung_kW { get; set; }
        public double? Kaltwasser_Vorlauf_Min { get; set; }
        /// <summary>Festgelegter Kühlvorlauf der Projektmaschine in °C.</summary>
        public double? Kuehl_Vorlauf { get; set; }
        public string Teillast_Weg { get; set; }
        public double? Teillastkurve_a { get; set; }
        public double? Teillastkurve_b { get; set; }
        public double? Teillastkurve_c { get; set; }
        public double? Teillastkurve_Lastgrad_Min { get; set; }
        public double? Taktverlustfaktor_Cd { get; set; }
        public string Verdichterregelung { get; set; }
        public string Kennfeld_Randweg { get; set; }
        public string Saisonkennzahl_Art { get; set; }
        public double? Saisonkennzahl { get; set; }
        public double? Freikuehlung_Leistung_kW { get; set; }
        public double? Freikuehlung_Aussen_C { get; set; }
        public double? Freikuehlung_Ruecklauf_C { get; set; }
        public double? Freikuehlung_Hilfsstrom_kW { get; set; }

        /// <summary>Betriebspunkte der Kennlinie.</summary>
        public List<KaeltemaschineKenndatenModel> Kennlinie { get; set; } = new List<KaeltemaschineKenndatenModel>();

        /// <summary>Sorptionsdaten; <c>null</c> bei einer Kompressionsmaschine.</summary>
        public KaeltemaschineSorptionModel Sorption { get; set; }

        /// <summary>R744-Daten; <c>null</c>, wenn keine vorliegen.</summary>
        public KaeltemaschineR744Model R744 { get; set; }

        /// <summary>Beim Speichern die vorhandenen R744-Daten der Maschine löschen.</summary>
        public bool R744Entfernen { get; set; }
    }
}
