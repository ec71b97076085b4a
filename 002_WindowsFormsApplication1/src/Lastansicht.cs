namespace WindowsFormsApplication1;

/// <summary>Wie ein Lastbild das Jahr zeigt: als Stundenverlauf, als Dauerlinie (nach der Last sortiert) oder in Monatswerten.</summary>
public enum Lastansicht
{
    Dauerverlauf,
    Dauerlinie,
    Monat,
}
