namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Stand einer Ergebniskarte der Zapfprofil-Auslegung.</summary>
public enum ZapfprofilKartenstand
{
    /// <summary>Die Karte trägt ein gerechnetes Ergebnis.</summary>
    Gerechnet,
    /// <summary>Mit den Eingaben nicht zu rechnen; <see cref="ZapfprofilKarteDaten.Text"/> nennt den Grund.</summary>
    NichtRechenbar,
    /// <summary>Die Eingaben liegen außerhalb des Gültigkeitsbereichs des Verfahrens.</summary>
    AusserhalbGueltigkeit,
}

/// <summary>
/// Eine Ergebniskarte einer Topologiegruppe der Auslegung (Hauptwert, Perzentil, Normvergleich …):
/// ihr Stand und, wo sie nicht gerechnet ist, der Grund dazu.
/// </summary>
public class ZapfprofilKarteDaten
{
    public ZapfprofilKartenstand Stand { get; init; }

    /// <summary>Der Grund zum Stand; leer ohne Angabe.</summary>
    public string Text { get; init; } = "";
}
