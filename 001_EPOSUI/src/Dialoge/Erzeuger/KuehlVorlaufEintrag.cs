namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Ein Kühlvorlauf aus der Kühlkennlinie eines Geräts [°C] und, wo er sich nicht wählen lässt,
/// der Grund dafür; ein leerer Grund heißt wählbar.
/// </summary>
public sealed record KuehlVorlaufEintrag(int Vorlauf, string Sperrgrund = "");
