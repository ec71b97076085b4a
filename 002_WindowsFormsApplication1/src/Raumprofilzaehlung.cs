namespace WindowsFormsApplication1;

/// <summary>Wie viele Räume auf welchen Berechnungsweg gehen.</summary>
internal sealed record Raumprofilzaehlung(int Eindeutig, int Vorschlag, int Offen, int Ohne, int Hand)
{
    /// <summary>Alle Räume.</summary>
    internal int Gesamt => Eindeutig + Vorschlag + Offen + Ohne + Hand;

    /// <summary>Räume, die zur Rückfrage stehen.</summary>
    internal int Rueckfrage => Offen + Ohne;
}
