namespace WindowsFormsApplication1
{
    using System.Collections.Generic;

    /// <summary>Die Quelle der Lader einer Puffer-Auslegung.</summary>
    public enum PufferLaderquelle
    {
        /// <summary>Im Einbauort Speicher eingetragen.</summary>
        Einbauort,
        /// <summary>Aus der Zuordnung des Typs.</summary>
        TypZuordnung,
        /// <summary>Eine Solaranlage.</summary>
        Solaranlage,
        /// <summary>Aus dem Namen der Anlage.</summary>
        IntelliSourceNamen,
    }

    /// <summary>Ein zur Auslegung und Solarbemessung mitgerechneter Lader.</summary>
    /// <param name="IdAnlage">Id-Anlage des Laders.</param>
    /// <param name="Typ">Ladertyp der Anlage.</param>
    /// <param name="Bezeichner">Einbauort-Bezeichner oder Solaranlagen-Bezeichner.</param>
    /// <param name="Quelle">Die für die Auslegung gültige Quelle.</param>
    public sealed record PufferLader(int IdAnlage, int Typ, string Bezeichner, PufferLaderquelle Quelle);

    /// <summary>Die Bemessung der Lader eines Puffers.</summary>
    /// <param name="Typ">Speichertyp.</param>
    /// <param name="Anlagen">Die Anlagen.</param>
    /// <param name="Vorlage">Die Vorlage des Puffers.</param>
    /// <param name="EmpfehlungL">Empfohlene Speichergröße.</param>
    /// <param name="Bemessend">Bemessend.</param>
    /// <param name="DecktOhnePuffer">True, wenn die Lader ohne Puffer decken.</param>
    public sealed record PufferLaderbemessung(int Typ, IReadOnlyList<int> Anlagen, PufferVorlage Vorlage, double? EmpfehlungL, bool Bemessend, bool DecktOhnePuffer = false)
    {
        /// <summary>Die Puffer-Auslegungs-Eingabe dieses Speichers.</summary>
        public PufferAuslegungEingang? Eingang { get; init; }
    }
}
