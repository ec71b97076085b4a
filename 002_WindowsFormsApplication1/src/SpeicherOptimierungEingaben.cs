namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Eingaben der Stromspeicherauslegung eines Projekts. Seite und Editor arbeiten je auf
    /// einer eigenen <see cref="Kopie"/>, damit eine Änderung erst mit der Rückgabe gilt.
    /// </summary>
    public sealed class SpeicherOptimierungEingaben
    {
        /// <summary>Leistungspreis des Netzbezugs in €/(kW·a); Eingaben und Flottentarif führen
        /// denselben Wert.</summary>
        public double LeistungspreisEurProKwA { get; set; }

        /// <summary>Quellen und Kosten der Auslegung; <c>null</c>, solange keine gesetzt sind.</summary>
        public SpeicherAuslegungKonfiguration? Auslegung { get; set; }

        /// <summary>Eine unabhängige Kopie der Eingaben.</summary>
        public SpeicherOptimierungEingaben Kopie()
        {
            var kopie = (SpeicherOptimierungEingaben)MemberwiseClone();
            kopie.Auslegung = Auslegung?.Kopie();
            return kopie;
        }
    }

    /// <summary>
    /// Die Vorgaben der Stromspeicherauslegung eines Projekts: die gespeicherten Eingaben, die
    /// Strompreisprofile zur Wahl und die Vorgabe der Ersatzperiode.
    /// </summary>
    public sealed class SpeicherOptimierungVorgaben
    {
        /// <summary>Die gespeicherten Eingaben; ohne Speicherstand die Standardeingaben.</summary>
        public SpeicherOptimierungEingaben Eingaben { get; set; } = new SpeicherOptimierungEingaben();

        /// <summary>Die Strompreisprofile, aus denen die Auslegung eines wählen kann.</summary>
        public IReadOnlyList<KostenprofilModel> Strompreisprofile { get; set; } = Array.Empty<KostenprofilModel>();

        /// <summary>Die benannten Profile der Auslegung.</summary>
        public IReadOnlyList<SpeicherAuslegungProfil> Auslegungsprofile { get; set; } = Array.Empty<SpeicherAuslegungProfil>();

        /// <summary>Die Kostensätze aus dem Kostenmodul des Projekts.</summary>
        public SpeicherKostensaetze Modulkosten { get; set; } = new SpeicherKostensaetze();

        /// <summary>Vorgabe der Ersatzperiode in Jahren; <c>null</c> ohne Vorgabe.</summary>
        public int? ErsatzintervallVorgabeJahre { get; set; }

        /// <summary>Die Quellen, aus denen der Leistungspreis übernommen werden kann; <c>null</c> ohne solche.</summary>
        public System.Collections.Generic.IReadOnlyList<EPOS.UI.Seiten.Strom.SpeicherOptimierungLeistungspreisQuelle>? Leistungspreisquellen { get; set; }
    }
}
