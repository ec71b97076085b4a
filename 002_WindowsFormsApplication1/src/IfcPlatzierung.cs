namespace WindowsFormsApplication1;

/// <summary>Die Lage von Modellrichtungen zur Himmelsrichtung.</summary>
internal static class IfcPlatzierung
{
    /// <summary>
    /// Der Azimut einer waagerechten Richtung (<paramref name="x"/> nach Projekt-Ost,
    /// <paramref name="y"/> nach Projekt-Nord) in Grad, von Nord im Uhrzeigersinn (Ost 90°, Süd 180°),
    /// im Bereich [0, 360). <paramref name="drehungGrad"/> ist der Nordwinkel: um so viel Grad liegt
    /// die geographische Nordrichtung gegen den Uhrzeigersinn neben Projekt-Nord.
    /// </summary>
    internal static double Azimut(double x, double y, double drehungGrad)
    {
        double grad = Math.Atan2(x, y) * 180.0 / Math.PI + drehungGrad;
        grad %= 360.0;
        if (grad < 0) grad += 360.0;
        // A value that rounds to a full turn is folded to north.
        return grad >= 360.0 ? 0.0 : grad;
    }
}
