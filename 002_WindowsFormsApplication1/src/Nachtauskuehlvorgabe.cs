namespace WindowsFormsApplication1;

/// <summary>
/// Die Nachtauskühlung einer Zone: im Nachtfenster zählt der Luftwechsel des Kalenders über dem
/// Grundluftwechsel nur, wenn die Raumluft den Heizsollwert um mehr als den Abstand übersteigt
/// und (wenn verlangt) die Außenluft kühler als die Raumluft ist; sonst gilt der Grundluftwechsel.
/// </summary>
/// <param name="Fenster">Das Nachtfenster.</param>
/// <param name="GrundluftwechselH">Der Grundluftwechsel in 1/h, der in der Nacht immer gilt.</param>
/// <param name="AbstandK">Um so viel K muss die Raumluft über dem Heizsollwert liegen.</param>
/// <param name="NurWennAussenKuehler">Ob die Außenluft kühler als die Raumluft sein muss.</param>
internal sealed record Nachtauskuehlvorgabe(
    Nachtzeit Fenster,
    double GrundluftwechselH,
    double AbstandK,
    bool NurWennAussenKuehler);
