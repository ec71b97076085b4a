namespace WindowsFormsApplication1;

/// <summary>Worauf sich der Zeitstempel einer Klimastunde bezieht.</summary>
internal enum Zeitbezug
{
    /// <summary>Der Wert gilt ab dem Anfang der Stunde.</summary>
    Stundenanfang,
}
