namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Antworten, die der Gebäudedialog dem Bauteilfenster statt eines Schreibwegs gibt.</summary>
public static class FormularHuelle
{
    /// <summary>Ein nicht erledigter Vorgang: nicht gelungen, mit der Meldung, ohne Aufbau und U-Wert.</summary>
    public static BauteileditorErgebnisDaten Ungeloest(string meldung) => new(false, meldung, null, null, false);
}

/// <summary>Die festen Angaben an Ergebnissen des Bauteilfensters.</summary>
public static class HaustechnikKommentare
{
    /// <summary>
    /// Der U-Wert eines zugewiesenen Aufbaus, der sich hier nicht in Schichten zerlegen und
    /// rechnen lässt: keiner; das Bauteilfenster rechnet ihn selbst.
    /// </summary>
    public static readonly double? NichtZerlegbar = null;
}
