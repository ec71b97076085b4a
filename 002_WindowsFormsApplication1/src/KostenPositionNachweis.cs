namespace WindowsFormsApplication1
{
    /// <summary>
    /// Nachweis einer gerechneten Kostenposition der Wirtschaftlichkeit (etwa Speicherverschleiß,
    /// Wasser, Hilfsstrom): Komponente und Anlage, Gruppe, Kostenart und Bemessung, Menge mal
    /// Einheitpreis mit der Herkunft des Satzes, der Jahresbetrag und das Jahr, ab dem er gilt.
    /// </summary>
    public sealed class KostenPositionNachweis
    {
        public int Id { get; set; }
        /// <summary>Die Komponente (Gewerk) der Position.</summary>
        public int Komponente { get; set; }
        /// <summary>Die Energieanlage der Position; 0 ohne.</summary>
        public int Anlage { get; set; }
        public string Bezeichnung { get; set; } = "";
        public string Gruppe { get; set; } = "";
        /// <summary>KAPITALGEBUNDEN, BETRIEBSGEBUNDEN, VERBRAUCHSGEBUNDEN, …</summary>
        public string Kostenart { get; set; } = "";
        /// <summary>Wie der Betrag bemessen ist (BETRAG, MENGE, …).</summary>
        public string Bemessung { get; set; } = "";
        /// <summary>Die Menge; <c>null</c>, wenn die Position keine ausweist.</summary>
        public double? Menge { get; set; }
        /// <summary>Der Preis je Mengeneinheit; <c>null</c> ohne.</summary>
        public double? Einheitpreis { get; set; }
        /// <summary>Woher der Satz stammt.</summary>
        public string SatzHerkunft { get; set; } = "";
        /// <summary>Der Betrag je Jahr in Euro.</summary>
        public double BetragJahr { get; set; }
        /// <summary>Das Jahr, ab dem der Betrag anfällt; <c>null</c> ab dem ersten Jahr.</summary>
        public int? StartJahr { get; set; }
    }
}
