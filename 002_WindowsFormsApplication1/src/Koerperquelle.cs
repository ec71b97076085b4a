namespace WindowsFormsApplication1;

/// <summary>Woher der Körper eines Raums stammt (<see cref="Raumkantenbild.Quelle"/>).</summary>
internal enum Koerperquelle
{
    /// <summary>Der Körper, den die Datei nennt.</summary>
    Datei,
}

/// <summary>Ein Vermerk am Körper eines Raums (<see cref="Raumkantenbild.Vermerke"/>).</summary>
internal enum Koerpervermerk
{
    /// <summary>Der Körper wurde nicht an den Nachbarkörpern beschnitten.</summary>
    OhneBeschnitt,
}
