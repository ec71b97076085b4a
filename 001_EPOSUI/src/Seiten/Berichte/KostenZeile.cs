using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>Was eine Zeile der Kostentafeln ist; die Art bestimmt ihre Kennzeichnung.</summary>
    public enum ZeilenArt
    {
        /// <summary>Eine Anlage mit ihren Kosten.</summary>
        Normal,

        /// <summary>Eine Anlage ohne Kostenposition.</summary>
        OhnePosition,

        /// <summary>Eine Kostenposition ohne Anlagenzuordnung.</summary>
        OhneZuordnung,

        /// <summary>Eine Summenzeile.</summary>
        Summe,

        /// <summary>Eine Hinweiszeile.</summary>
        Hinweis
    }

    /// <summary>Eine Zeile der Investitions- und Betriebskosten je Anlage.</summary>
    public sealed class KostenZeile
    {
        /// <summary>Der Schlüssel der Anlage; je Stand eindeutig.</summary>
        public int Schluessel { get; init; }

        public ZeilenArt Art { get; init; }

        /// <summary>Der angezeigte Name der Anlage oder Komponente.</summary>
        public string Anzeige { get; init; } = "";

        /// <summary>Die Investitionssumme als Text.</summary>
        public string Summe { get; init; } = "";

        /// <summary>Die Betriebskosten je Jahr als Text.</summary>
        public string Betrieb { get; init; } = "";

        public string Kurztext { get; init; } = "";

        /// <summary>Der Energieträger der Anlage; 0 ohne.</summary>
        public int TraegerId { get; init; }

        /// <summary>Ob sich die Positionen ohne Anlagenzuordnung löschen lassen.</summary>
        public bool Loeschbar { get; init; }

        /// <summary>Ob sich die Zeile mit dem Kostenkatalog abgleichen lässt.</summary>
        public bool Abgleichbar { get; init; }
    }

    /// <summary>Eine Zeile der Energieträger-Kosten des Projekts.</summary>
    public sealed class TraegerZeile
    {
        /// <summary>Der Energieträger; 0 ohne.</summary>
        public int TraegerId { get; init; }

        public ZeilenArt Art { get; init; }

        public string Kurztext { get; init; } = "";

        /// <summary>Der Kurztext der Emissionsspalten.</summary>
        public string EmissionKurztext { get; init; } = "";

        /// <summary>Die Zellen in der Reihenfolge der Trägerspalten.</summary>
        public IReadOnlyList<string> Zellen { get; init; } = Array.Empty<string>();
    }
}
