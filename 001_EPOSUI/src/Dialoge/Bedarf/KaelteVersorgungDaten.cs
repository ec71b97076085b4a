using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Beschriftung der Kälteerzeugung in der Zonen-Rollspalte der Bedarfsberechnung.
/// Wessen Anlage es ist, zeigt das Text-Feld des Speichers; hier steht nur, ob der
/// Raum gekühlt wird, und das auch nur bei einer zentralen Kälteerzeugung.
/// </summary>
public sealed class KaelteVersorgungDaten
{
    public string Raum     { get; init; } = "";
    public string Prozess  { get; init; } = "";

    /// <summary>Kältespeicher-ID → Steuerungstext am Kältespeicher.</summary>
    public IReadOnlyDictionary<int, string> ProzessMitSpeicher { get; init; }
        = new Dictionary<int, string>();

    /// <summary>
    /// Beschriftung einer Kühlzone. <c>idKaeltespeicher</c> ist die Verschaltung an
    /// der Zone (<c>fVerschaltung.ID_Kaltespeicher</c>); <c>deckungsart</c> ihre
    /// <c>Zonendaten.Deckungsart</c> (<c>zentral</c>/<c>dezentral</c>/<c>kein</c>).
    /// Ohne Wert bleibt die Spalte leer.
    /// </summary>
    public string Text(string kaelteArt, int? idKaeltespeicher, string deckungsart)
    {
        // Missing coverage counts as central. Decentral or none leave the column empty.
        if (!string.IsNullOrEmpty(deckungsart) && deckungsart != "zentral") return null;

        // Non-process cooling always shows the room label, whatever storage is connected.
        if (!KaelteArtSchema.IstProzess(kaelteArt)) return Raum;

        // The storage's own text takes precedence. An unconnected zone, or a storage without an
        // entry, falls back to the general process label.
        return idKaeltespeicher is int i && ProzessMitSpeicher.TryGetValue(i, out var t)
                 ? t
                 : Prozess;
    }
}
