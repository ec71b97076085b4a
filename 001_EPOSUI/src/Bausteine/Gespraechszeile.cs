namespace EPOS.UI.Bausteine
{
    /// <summary>Wer oder was eine Zeile des <see cref="Gespraechsverlauf"/>s spricht; danach richtet
    /// sich die Tönung.</summary>
    public enum Gespraechsrolle
    {
        /// <summary>Eine leere Zeile zwischen Abschnitten.</summary>
        Leerzeile,

        /// <summary>Was der Anwender geschrieben hat.</summary>
        Anwender,

        /// <summary>Die Antwort des Assistenten.</summary>
        Assistent,

        /// <summary>Der Kopf einer Antwort des Assistenten.</summary>
        AssistentKopf,

        /// <summary>Eine Überschrift im Verlauf.</summary>
        Ueberschrift,

        /// <summary>Eine leise Nebenbemerkung.</summary>
        Leise,

        /// <summary>Eine Zeile mit Daten (Feld und Wert).</summary>
        Datenzeile,

        /// <summary>Eine Aktion ist gelungen.</summary>
        Erfolg,

        /// <summary>Eine Warnung.</summary>
        Warnung,

        /// <summary>Ein Fehler.</summary>
        Fehler,

        /// <summary>Eine Rückfrage, die der Anwender bestätigen soll.</summary>
        Bestaetigung,
    }

    /// <summary>Eine Zeile des Gesprächsverlaufs.</summary>
    /// <param name="Kennung">Eindeutig im Verlauf; die Zeile behält darunter ihren Platz.</param>
    /// <param name="Rolle">Wer spricht.</param>
    /// <param name="Text">Der Text der Zeile.</param>
    /// <param name="Adresse">Ein Verweis; mit ihm wird die Zeile zum Knopf. Leer ohne.</param>
    public sealed record Gespraechszeile(string Kennung, Gespraechsrolle Rolle, string Text, string Adresse = "");
}
