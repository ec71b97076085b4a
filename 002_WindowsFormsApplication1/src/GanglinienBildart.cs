namespace WindowsFormsApplication1;

/// <summary>
/// Wie eine eingelesene Wertereihe gezeigt wird.
/// </summary>
public enum GanglinienBildart
{
    /// <summary>Über den ganzen Zeitraum der Reihe.</summary>
    Zeitraum,
    /// <summary>Als Tagesgang.</summary>
    Tag,
}
