using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>Eine Berichtsvorlage der Auswahlliste.</summary>
    public sealed record Vorlagenzeile
    {
        public int Id { get; init; }

        /// <summary>Der angezeigte Name.</summary>
        public string Text { get; init; } = "";

        /// <summary>Ob die Vorlage mitgeliefert (nicht selbst angelegt) ist.</summary>
        public bool Mitgeliefert { get; init; }

        /// <summary>Ob die Vorlage nicht gewählt werden kann.</summary>
        public bool Gesperrt { get; init; }

        /// <summary>Warum sie nicht gewählt werden kann; leer nimmt den allgemeinen Text.</summary>
        public string GesperrtHinweis { get; init; } = "";
    }

    /// <summary>Eine Handlung an einer Vorlage (Menüeintrag oder Knopf).</summary>
    public sealed record Handlung
    {
        /// <summary>Die Kennung, die die Seite bei der Wahl meldet.</summary>
        public string Id { get; init; } = "";

        /// <summary>Die Beschriftung.</summary>
        public string Text { get; init; } = "";

        /// <summary>Der Kurztext (Tooltip) einer aktiven Handlung.</summary>
        public string Kurztext { get; init; } = "";

        /// <summary>Ob die Handlung möglich ist.</summary>
        public bool Aktiv { get; init; } = true;

        /// <summary>Warum sie nicht möglich ist.</summary>
        public string Grund { get; init; } = "";

        /// <summary>Ein Namensvorschlag; gesetzt, fragt die Seite zuerst nach einem Namen.</summary>
        public string Namensvorschlag { get; init; } = "";

        /// <summary>Eine Rückfrage vor der Handlung; leer ohne Rückfrage.</summary>
        public string Rueckfrage { get; init; } = "";
    }

    /// <summary>Eine Handlung mit dem Namen, den der Anwender dazu eingegeben hat.</summary>
    public sealed record Benannthandlung(string Id, string Name);

    /// <summary>Eine neue Vorlage mit ihrem Namen und dem gewählten Muster.</summary>
    public sealed record Neuvorlage(string Name, int Muster);

    /// <summary>Die Prüfzeile unter einer Vorlage.</summary>
    public sealed record Pruefstand
    {
        /// <summary>Der Text der Prüfung.</summary>
        public string Text { get; init; } = "";

        /// <summary>Ein Symbol vor dem Text; leer ohne.</summary>
        public string Symbol { get; init; } = "";

        /// <summary>Ob die Prüfung Befunde hat.</summary>
        public bool HatBefunde { get; init; }

        /// <summary>Die Beschriftung des Knopfes, der die Befunde zeigt; leer nimmt den allgemeinen Text.</summary>
        public string Knopftext { get; init; } = "";
    }

    /// <summary>Die Zeile, die eine geänderte mitgelieferte Vorlage meldet: übernehmen oder behalten.</summary>
    public sealed record Originalstand
    {
        public string Text { get; init; } = "";
        public string Titel { get; init; } = "";
        public string Symbol { get; init; } = "";

        /// <summary>Die Handlung, die das neue Original übernimmt.</summary>
        public Handlung Uebernehmen { get; init; } = new();

        /// <summary>Die Handlung, die die eigene Fassung behält.</summary>
        public Handlung Behalten { get; init; } = new();
    }

    /// <summary>Die Rückfrage vor dem Erstellen mit einer Vorlage.</summary>
    public sealed record Startrueckfrage
    {
        /// <summary>Der Titel; leer nimmt den allgemeinen.</summary>
        public string Titel { get; init; } = "";

        /// <summary>Der Fragetext; „{0}“ steht für die Zahl der Versionen.</summary>
        public string Text { get; init; } = "";

        /// <summary>Die Befunde der Vorlage, je eine Zeile.</summary>
        public IReadOnlyList<string> Befunde { get; init; } = Array.Empty<string>();

        /// <summary>Ob ein Weg mit der eigenen Vorlage besteht.</summary>
        public bool EigeneMoeglich { get; init; } = true;

        public string WegEigene { get; init; } = "";
        public string WegStandard { get; init; } = "";
        public string WegAbbrechen { get; init; } = "";
    }

    /// <summary>Was eine Vorlage vom Inhalt des Berichts bestimmt (Kapitel bei Word, Blätter bei Excel).</summary>
    public sealed record Kapitelstand
    {
        /// <summary>Ob die Vorlage den Inhalt ganz bestimmt.</summary>
        public bool InhaltAusVorlage { get; init; }

        /// <summary>Die Bausteine, die die Vorlage nicht enthält.</summary>
        public IReadOnlyList<string> NichtEnthalten { get; init; } = Array.Empty<string>();

        /// <summary>Der Baustein des Deckblatts, das die Vorlage selbst liefert; <c>null</c> ohne.</summary>
        public string? DeckblattAusVorlage { get; init; }
    }

    /// <summary>Der ganze Vorlagenstand beider Gruppen, wie ihn die Seite neu lädt.</summary>
    public sealed class Vorlagenstand
    {
        public IReadOnlyList<Vorlagenzeile> Vorlagen { get; init; } = Array.Empty<Vorlagenzeile>();
        public int? VorlageId { get; init; }
        public IReadOnlyList<Handlung> Handlungen { get; init; } = Array.Empty<Handlung>();
        public Pruefstand? Pruefzeile { get; init; }
        public Originalstand? Originalzeile { get; init; }
        public Startrueckfrage? Startrueckfrage { get; init; }
        public string Sprachhinweis { get; init; } = "";
        public Kapitelstand? Kapitelstand { get; init; }
        public Kapitelstand? ExcelBlattstand { get; init; }
        public IReadOnlyList<Vorlagenzeile> ExcelVorlagen { get; init; } = Array.Empty<Vorlagenzeile>();
        public int? ExcelVorlageId { get; init; }
        public Pruefstand? ExcelPruefzeile { get; init; }
        public Originalstand? ExcelOriginalzeile { get; init; }
        public IReadOnlyList<Handlung> ExcelHandlungen { get; init; } = Array.Empty<Handlung>();

        /// <summary>Ein Fehler beim Laden; leer ohne.</summary>
        public string Fehler { get; init; } = "";

        /// <summary>Eine Meldung zum neuen Stand; leer ohne.</summary>
        public string Meldung { get; init; } = "";
    }
}
