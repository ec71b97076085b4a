using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>Ein Fortschrittsschritt eines Laufs (Bericht, Simulation, Bewertung).</summary>
    /// <param name="Aktuell">Der erreichte Schritt.</param>
    /// <param name="Gesamt">Die Zahl der Schritte; 0 oder weniger, wenn sie nicht feststeht.</param>
    /// <param name="Text">Was gerade geschieht.</param>
    public sealed record Laufschritt(int Aktuell, int Gesamt, string Text);

    /// <summary>Ein Hinweis eines Laufs mit seinen Unterpunkten.</summary>
    public sealed class Laufhinweispunkt
    {
        /// <summary>Der Text des Hinweises.</summary>
        public string Text { get; init; } = "";

        /// <summary>Die Unterpunkte; leer, wenn es keine gibt.</summary>
        public IReadOnlyList<string> Unterpunkte { get; init; } = Array.Empty<string>();

        /// <summary>Ob der Hinweis einen Platzhalter der Vorlage betrifft (die Seite bietet dann den Platzhalterkatalog an).</summary>
        public bool Platzhalter { get; init; }
    }

    /// <summary>Eine Gruppe von Hinweisen eines Laufs unter einem Titel.</summary>
    public sealed class Laufhinweisgruppe
    {
        /// <summary>Der Titel der Gruppe; leer ohne Titel.</summary>
        public string Titel { get; init; } = "";

        /// <summary>Die Hinweise der Gruppe.</summary>
        public IReadOnlyList<Laufhinweispunkt> Punkte { get; init; } = Array.Empty<Laufhinweispunkt>();
    }

    /// <summary>Woher die Vorlage eines erstellten Berichts stammt.</summary>
    public enum Vorlagengrund
    {
        /// <summary>Die mitgelieferte Standardvorlage.</summary>
        Standardvorlage,

        /// <summary>Die Vorlage des Projekts.</summary>
        Projektvorlage,

        /// <summary>Die in den Einstellungen vorgegebene Vorlage.</summary>
        Vorgabe,

        /// <summary>Eine Ersatzvorlage für eine fehlende.</summary>
        Ersatz,

        /// <summary>Die gewählte Vorlage wurde ersetzt.</summary>
        Ersetzt,

        /// <summary>Der Rückfall auf den eingebauten Aufbau.</summary>
        Rueckfall
    }

    /// <summary>Das Ergebnis eines Laufs: Erfolg, Dateien, Meldungen und Hinweise.</summary>
    public sealed class LaufErgebnis
    {
        /// <summary>Ob der Lauf geglückt ist.</summary>
        public bool Erfolg { get; init; }

        /// <summary>Ob der Lauf abgebrochen wurde.</summary>
        public bool Abgebrochen { get; init; }

        /// <summary>Der Fehler eines gescheiterten Laufs.</summary>
        public string? Fehler { get; init; }

        /// <summary>Die Meldung zum Lauf.</summary>
        public string? Meldung { get; init; }

        /// <summary>Der Kopf einer Meldung mit Hinweisen (<see cref="Laufhinweise"/>).</summary>
        public string? Meldungskopf { get; init; }

        /// <summary>Die Hinweise unter dem Meldungskopf.</summary>
        public IReadOnlyList<string>? Laufhinweise { get; init; }

        /// <summary>Die neue Statuszeile; leer lässt die alte stehen.</summary>
        public string? Statuszeile { get; init; }

        /// <summary>Die erstellten Dateien mit vollständigem Pfad.</summary>
        public IReadOnlyList<string> Dateien { get; init; } = Array.Empty<string>();

        /// <summary>Die verwendete Vorlage; leer ohne Vorlage.</summary>
        public string Vorlage { get; init; } = "";

        /// <summary>Woher die Vorlage stammt; <c>null</c>, wenn es nicht bekannt ist.</summary>
        public Vorlagengrund? VorlageGrund { get; init; }

        /// <summary>Die Warnungen des Laufs.</summary>
        public IReadOnlyList<Laufhinweisgruppe> Warnungen { get; init; } = Array.Empty<Laufhinweisgruppe>();

        /// <summary>Die Hinweise des Laufs.</summary>
        public IReadOnlyList<Laufhinweisgruppe> Hinweise { get; init; } = Array.Empty<Laufhinweisgruppe>();
    }
}
