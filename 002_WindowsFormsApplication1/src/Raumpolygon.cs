namespace WindowsFormsApplication1;

/// <summary>
/// Ein Grundrisspolygon eines Raums aus einer Projektdatei (<see cref="SqprojGebaeudeAbbild.Raumpolygone"/>).
/// Das Abbild sammelt sie nur; ihre Werte kommen mit den Stellen, die sie lesen.
/// </summary>
internal sealed class Raumpolygon
{
}
