namespace WindowsFormsApplication1;

/// <summary>
/// Die Zeilen der Gebäudehülle im Einzonenmodell: zuerst die fünf Flächen (Kennwert U, Größe Fläche),
/// ab dem Wert 5 die drei Wärmebrücken (Kennwert ψ, Größe Länge). Die Reihenfolge ist fest; Leser
/// unterscheiden Flächen und Wärmebrücken über den Zahlenwert.
/// </summary>
public enum Huellbauteil
{
    Aussenwand = 0,
    Fenster = 1,
    Dach = 2,
    /// <summary>Bodenplatte bzw. Fläche gegen Erdreich.</summary>
    Grundflaeche = 3,
    Sonstiges = 4,
    /// <summary>Wärmebrücke Fenster/Wand.</summary>
    PsiFensterWand = 5,
    /// <summary>Wärmebrücke Außenwand/Keller.</summary>
    PsiAussenwandKeller = 6,
    /// <summary>Wärmebrücke Wand/Dach.</summary>
    PsiWandDach = 7,
}
