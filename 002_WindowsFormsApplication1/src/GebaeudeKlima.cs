namespace WindowsFormsApplication1;

/// <summary>
/// Das Klima eines Gebäudelaufs: die Stunden der Klimaregion (<c>Tab_Solar</c>), die
/// Wochenendmaske je Tag des Jahres und die Lage des Orts.
/// </summary>
/// <param name="Stunden">Die Klimastunden des Jahres in Ortszeit.</param>
/// <param name="Wochenende">Je Tag des Jahres, ob er ein Wochenendtag ist.</param>
/// <param name="Laengengrad">Geographische Länge in Grad.</param>
/// <param name="Breitengrad">Geographische Breite in Grad.</param>
/// <param name="Bezug">Worauf sich die Zeitstempel der Stunden beziehen.</param>
internal sealed record GebaeudeKlima(
    IReadOnlyList<SolardatenModel> Stunden,
    bool[] Wochenende,
    double Laengengrad,
    double Breitengrad,
    Zeitbezug Bezug);
