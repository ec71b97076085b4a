namespace WindowsFormsApplication1
{
    /// <summary>Der Grund, aus dem der Assistent die Wahl eines Pufferspeichers für einen Erzeuger ablehnt.</summary>
    public enum PufferwahlBefund
    {
        /// <summary>Der Erzeuger steht nicht im Lauf oder ist selbst ein Pufferspeicher.</summary>
        ErzeugerFehlt,
        /// <summary>Der Puffer steht nicht im Lauf oder ist kein Pufferspeicher.</summary>
        PufferFehlt,
        /// <summary>Das Ziel gehört nicht zu den Kanälen des Puffers.</summary>
        KanalNichtImSet,
        /// <summary>Der Kältespeicher dient schon einer Wärmepumpe als Quellspeicher.</summary>
        Quellspeicher,
        /// <summary>Der Erzeuger kann keinen Kältespeicher laden.</summary>
        KeinKaelteerzeuger,
        /// <summary>Der Erzeuger liefert keine Wärme.</summary>
        KeinWaermeerzeuger,
        /// <summary>Der Erzeuger hat schon die höchste Zahl an Wärmepuffern.</summary>
        ZuVielePuffer,
    }
}
