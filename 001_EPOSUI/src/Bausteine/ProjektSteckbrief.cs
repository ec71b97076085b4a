using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine
{
    /// <summary>Die Stammdaten eines Projekts für den <see cref="ProjektSteckbriefBlock"/>.</summary>
    public sealed record ProjektSteckbrief
    {
        public string Name { get; init; } = "";
        public string Beschreibung { get; init; } = "";
        public string Kunde { get; init; } = "";
        public string Bearbeiter { get; init; } = "";
        public string Klimaregion { get; init; } = "";

        /// <summary>Der Name des Stammprojekts, wenn das Projekt eine Variante ist; sonst leer.</summary>
        public string StammName { get; init; } = "";

        /// <summary>Wie viele Varianten das Projekt hat.</summary>
        public int Varianten { get; init; }

        public DateTime? Erstellt { get; init; }
        public DateTime? Geaendert { get; init; }
        public DateTime? LetzteSimulation { get; init; }
    }

    /// <summary>Die Beschriftungen des Projektsteckbriefs; die Ansicht kann jede ersetzen.</summary>
    public sealed class ProjektSteckbriefTexte
    {
        public string Titel { get; set; } = R.WIZ_STECKBRIEF_TITEL;
        public string Beschreibung { get; set; } = R.WIZ_STECKBRIEF_BESCHREIBUNG;
        public string Kunde { get; set; } = R.WIZ_STECKBRIEF_KUNDE;
        public string Bearbeiter { get; set; } = R.WIZ_STECKBRIEF_BEARBEITER;
        public string Klima { get; set; } = R.WIZ_STECKBRIEF_KLIMA;
        public string VarianteVon { get; set; } = R.WIZ_STECKBRIEF_VARIANTE_VON;
        public string Varianten { get; set; } = R.WIZ_STECKBRIEF_VARIANTEN;
        public string Erstellt { get; set; } = R.WIZ_STECKBRIEF_ERSTELLT;
        public string Geaendert { get; set; } = R.WIZ_STECKBRIEF_GEAENDERT;
        public string Simulation { get; set; } = R.WIZ_STECKBRIEF_SIMULATION;
    }
}
