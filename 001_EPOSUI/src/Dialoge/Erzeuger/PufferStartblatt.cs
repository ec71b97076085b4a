namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Das Blatt, mit dem die Pufferspeicherverwaltung öffnet: die Liste, gleich ein neuer
/// Pufferspeicher oder die Eigenschaften des vorbelegten Pufferspeichers.
/// </summary>
public enum PufferStartblatt
{
    /// <summary>Die Liste der Pufferspeicher.</summary>
    Liste,

    /// <summary>Ein neuer Pufferspeicher wird angelegt.</summary>
    Neu,

    /// <summary>Die Eigenschaften des vorbelegten Pufferspeichers.</summary>
    Eigenschaften
}
