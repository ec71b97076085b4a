namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zeile der Tabelle Z_AnlageSenke: wohin eine Energieanlage liefert (Heizkreis, Puffer,
    /// Sorptionsantrieb, Kältesenke …), in welcher Rangfolge und mit welchen Ladevorgaben.
    /// </summary>
    public class Z_AnlageSenkeModel
    {
        /// <summary>Die Zeile der Tabelle.</summary>
        public int ID { get; set; }

        public int ID_Anlage { get; set; }

        /// <summary>Die Rangfolge der Senken einer Anlage, ab 1.</summary>
        public int Rang { get; set; }

        /// <summary>Das Ziel der Lieferung, etwa „Heizkreis“, „PufferSorption“ oder „Sorptionsantrieb“.</summary>
        public string Ziel { get; set; }

        /// <summary>Heizung, Brauchwasser oder „Beides“.</summary>
        public string Bedarfsart { get; set; }

        /// <summary>Der beladene Puffer; 0 ohne Puffer.</summary>
        public int ID_Puffer { get; set; }

        /// <summary>Die belieferte Anlage (etwa ein Sorptionsantrieb).</summary>
        public int? ID_Zielanlage { get; set; }

        /// <summary>Die Ladepriorität; 0 = nach Vorgabe.</summary>
        public int Ladeprio { get; set; }
        public int Ladeprio_PV { get; set; }

        /// <summary>Die Ladeobergrenze des Puffers [%]; 0 ohne eigene Grenze.</summary>
        public double Ladegrenze { get; set; }

        /// <summary>Die relative Höhe des Anschlusses am Puffer (0 = unten); -1 ohne Angabe.</summary>
        public double Anschlusshoehe { get; set; } = -1;

        /// <summary>Ob die Zeile eine Kältesenke beliefert.</summary>
        public bool Kaeltesenke { get; set; }

        /// <summary>Bei gekoppelter Kälte-Wärme-Buchung die Seite (WAERME oder KAELTE), sonst leer.</summary>
        public string Kopplungsseite { get; set; }

        /// <summary>Ob die Zeile zu einer gekoppelten Buchung gehört.</summary>
        public bool IstKopplungszeile => !string.IsNullOrWhiteSpace(Kopplungsseite);
    }
}
