namespace EPOS.UI.Seiten.Assistent;

/// <summary>
/// Die Antwort auf die Rückfrage beim Verlassen einer Seite mit ungespeicherten Eingaben.
/// </summary>
public enum AssistentVerlassen
{
    /// <summary>Auf der Seite bleiben; das Verlassen unterbleibt.</summary>
    Bleiben,

    /// <summary>Die Eingaben verwerfen und gehen.</summary>
    Verwerfen,

    /// <summary>Die Eingaben wurden gespeichert; gehen.</summary>
    Gespeichert
}
