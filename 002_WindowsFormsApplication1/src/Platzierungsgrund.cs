namespace WindowsFormsApplication1;

/// <summary>
/// Warum ein Raum einer Zone nicht (vollständig) zugeordnet wurde (<see cref="Restplatzierung"/>).
/// </summary>
internal enum Platzierungsgrund
{
    /// <summary>Der Raum liegt nur zum Teil in der Zone; die gemeinsame Fläche steht dabei.</summary>
    Teilweise,

    /// <summary>Der Raum lässt sich der Zone nicht zuordnen.</summary>
    NichtPlatzierbar,
}
