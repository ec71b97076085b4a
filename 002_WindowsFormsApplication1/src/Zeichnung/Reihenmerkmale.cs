namespace WindowsFormsApplication1.Zeichnung;

/// <summary>Wie eine Datenreihe gezeichnet wird.</summary>
public enum Reihenart
{
    Linie,
    Flaeche,
    Punkte,

    /// <summary>Gestapelt auf die Reihe darunter (Unterkante in Unten).</summary>
    Stapeln,

    /// <summary>Gestapelt nach unten, mit umgekehrter Achsenrichtung.</summary>
    AchsenUmkehrung,
}

/// <summary>Die Rolle einer Reihe in der Bilanz: Bedarf oder Erzeugung.</summary>
public enum Reihenrolle
{
    Unbestimmt,
    Bedarf,
    Erzeugung,
}

/// <summary>Die y-Achse, an der eine Reihe steht.</summary>
public enum Achsenseite
{
    Links,
    Rechts,
}

/// <summary>Die angeforderte Form der Darstellung eines Zeichenmodells.</summary>
public enum Darstellung
{
    /// <summary>Erzeugung als Flächen, Bedarf obenauf (die Oberflächenregel wird angewandt).</summary>
    Flaechen,

    /// <summary>Das Modell, wie es ist.</summary>
    Interaktiv,
}
