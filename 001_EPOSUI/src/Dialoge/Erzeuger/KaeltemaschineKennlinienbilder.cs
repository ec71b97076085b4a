using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die beiden Kennlinienbilder einer Kältemaschine: EER und Kälteleistung über der
/// Rückkühltemperatur. Ein fehlendes Bild ist <c>null</c>; die Ansicht zeigt dann ihren
/// Platzhaltertext.
/// </summary>
public sealed record KaeltemaschineKennlinienbilder(Zeichenmodell? Eer, Zeichenmodell? Leistung)
{
    /// <summary>Der leere Satz ohne Bilder (geteilt; Records vergleichen nach Wert).</summary>
    public static readonly KaeltemaschineKennlinienbilder Leer = new(null, null);
}

/// <summary>
/// Der Lesestand der Teillastkennlinie: die Leistungszahl-Verhältnisse bei 25, 50 und 75 %
/// Lastgrad, wie die Kennlinie des offenen Satzes sie ergibt, und der Hinweis zum Weg, auf dem
/// sie entstand (leer: kein Hinweis).
/// </summary>
public sealed record KaeltemaschineTeillastLesestand(double G25, double G50, double G75, string Hinweis);

/// <summary>
/// Das Ergebnis des Typkennfelder-Ladens: ob es gelang, wie viele Typkennfelder neu in den Katalog
/// kamen, wie viele (schon vorhanden) übersprungen wurden, und die Meldung bei Fehlschlag.
/// </summary>
public sealed record KaeltemaschineTypkennfelderErgebnis(bool Ok, int Neu, int Uebersprungen, string Meldung);
