namespace WindowsFormsApplication1;

/// <summary>In welcher Folge die Schichten eines Aufbaus stehen.</summary>
public enum Schichtrichtung
{
    /// <summary>Von innen nach außen (Vorgabe).</summary>
    InnenNachAussen,

    /// <summary>Von außen nach innen.</summary>
    AussenNachInnen,
}
