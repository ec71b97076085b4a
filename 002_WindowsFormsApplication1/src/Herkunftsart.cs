namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Art der Herkunft eines Katalogfaktums (Spalte Herkunftsart der Bedarfstage und
    /// Zapfregeln): nach einem Verfahren gerechnet, selbst konstruiert, frei gesetzt, eingelesen,
    /// fiktiv oder aus einer Norm.
    /// </summary>
    internal enum Herkunftsart
    {
        Verfahren,
        Eigenkonstruktion,
        Frei,
        Import,
        Fiktiv,
        Norm,
    }
}
