using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die Anbindung des Dialogs <see cref="ProjektdateiProfile"/>: die Projektdatei lesen und die
    /// gelernten Profile ins Projekt schreiben. Die Dateizugriffe kommen vom Rufer.
    /// </summary>
    public sealed class ProjektdateiProfileWeg
    {
        /// <summary>Wählt und liest die Projektdatei; null, wenn die Wahl abgebrochen wurde.</summary>
        public Func<Task<ProjektdateiProfileVorschau?>>? Laden { get; init; }

        /// <summary>Schreibt die Profile; true ersetzt die vorhandene Kategorie, false ergänzt sie.</summary>
        public Func<bool, ProjektdateiProfileErgebnis>? Uebernehmen { get; init; }

        public ProjektdateiProfileTexte Texte { get; init; } = new ProjektdateiProfileTexte();
    }

    /// <summary>Das Ergebnis des Schreibens: gelungen, die Meldung und die einzelnen Hinweise.</summary>
    public sealed record ProjektdateiProfileErgebnis(bool Ok, string Meldung, IReadOnlyList<string> Meldungen)
    {
        public static ProjektdateiProfileErgebnis Fehler(string meldung) => new(false, meldung, Array.Empty<string>());
    }

    /// <summary>Die Texte des Dialogs <see cref="ProjektdateiProfile"/>.</summary>
    public sealed class ProjektdateiProfileTexte
    {
        public string KnopfBlatt { get; init; } = "Profile aus Projektdatei…";
        /// <summary>Der Knopftext in der Gebäude-Importmaske.</summary>
        public string KnopfImport { get; init; } = "Profile der Projektdatei übernehmen…";
        public string Tooltip { get; init; } = "Liest die Nutzungsprofile einer Projektdatei und übernimmt sie ins Projekt.";
        /// <summary>{0} ist der Dateiname, {1} die Kategorie.</summary>
        public string Ueberschrift { get; init; } = "Profile aus {0} (Kategorie {1})";
        public string HinweisHerkunft { get; init; } =
            "Die Profile stammen aus der gewählten Projektdatei; das Programm liefert keine Normwerte mit.";
        public string HinweisZuordnung { get; init; } =
            "Die Zonen des Projekts behalten ihre Zuordnung; neue Profile sind danach in der Kategorie wählbar.";
        public string SpalteNummer { get; init; } = "Nummer";
        public string SpalteName { get; init; } = "Profil";
        public string SpalteWerte { get; init; } = "Werte";
        public string SpalteZonen { get; init; } = "Zonen";
        public string SpalteStand { get; init; } = "Stand";
        public string StandNeu { get; init; } = "neu";
        public string StandVorhanden { get; init; } = "vorhanden";
        public string Meldungen { get; init; } = "Meldungen der Lesung";
        /// <summary>{0} ist die Kategorie.</summary>
        public string KategorieVorhanden { get; init; } =
            "Die Kategorie „{0}“ gibt es im Projekt schon. Ergänzen oder ersetzen?";
        public string KnopfUebernehmen { get; init; } = "Übernehmen";
        public string KnopfErgaenzen { get; init; } = "Ergänzen";
        public string KnopfErsetzen { get; init; } = "Ersetzen";
        public string KnopfSchliessen { get; init; } = "Schließen";
        public string GrundBeschaeftigt { get; init; } = "Die Projektdatei wird noch gelesen.";
        public string GrundKeine { get; init; } = "Die Projektdatei enthält keine Profile.";
        public string GrundAlleDa { get; init; } = "Alle Profile der Datei sind im Projekt schon vorhanden.";
    }
}
