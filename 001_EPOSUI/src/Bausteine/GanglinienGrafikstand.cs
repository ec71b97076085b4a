using System.Globalization;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Der Stand der Ganglinien-Grafik eines Dialogs: welche Ganglinie gewählt ist, ihre Kennzahlen und
/// die an die Wahl gebundenen Bildaufträge. Eine ältere Ladung überschreibt nie eine neuere Wahl.
/// </summary>
public sealed class GanglinienGrafikstand
{
    /// <summary>Die gezeigte Ganglinie; <c>null</c> ohne Wahl.</summary>
    public GanglinienWahl? Wahl { get; private set; }

    /// <summary>Die Kennzahlen der gezeigten Ganglinie; <c>null</c>, solange keine geladen sind.</summary>
    public GanglinienKennzahlen? Kennzahlen { get; private set; }

    /// <summary>Der Schlüssel der Grafik: Herkunft und Id, bei einem ungespeicherten Satz der Bezeichner.</summary>
    public string Schluessel => Wahl is null ? ""
        : (Wahl.AusKatalog ? "k" : "p") + (Wahl.GanglinieId > 0
            ? Wahl.GanglinieId.ToString(CultureInfo.InvariantCulture)
            : ":" + Wahl.Bezeichner);

    /// <summary>Der Bezeichner der gezeigten Ganglinie.</summary>
    public string Bezeichner => Wahl?.Bezeichner ?? "";

    /// <summary>
    /// Wählt eine Ganglinie und lädt ihre Kennzahlen; ohne Lader bleiben sie leer. Hat sich die Wahl
    /// während des Ladens geändert, verfällt das Ergebnis.
    /// </summary>
    public async Task LadenAsync(GanglinienWahl wahl, Func<GanglinienWahl, Task<GanglinienKennzahlen?>>? laden)
    {
        Wahl = wahl;
        Kennzahlen = null;
        if (laden is null || wahl is null) return;
        var kennzahlen = await laden(wahl);
        if (ReferenceEquals(Wahl, wahl)) Kennzahlen = kennzahlen;
    }

    /// <summary>Nichts mehr gewählt; eine laufende Ladung verfällt.</summary>
    public void Verwerfen()
    {
        Wahl = null;
        Kennzahlen = null;
    }

    /// <summary>Der Bildauftrag an die gewählte Ganglinie gebunden; ohne Auftrag oder Wahl keiner.</summary>
    public Func<bool, Zeichenmodell?>? Bild(Func<GanglinienWahl, bool, Zeichenmodell>? auftrag)
    {
        var wahl = Wahl;
        return auftrag is null || wahl is null ? null : sortiert => auftrag(wahl, sortiert);
    }

    /// <summary>Der Bildauftrag mit Maß an die gewählte Ganglinie gebunden; ohne Auftrag oder Wahl keiner.</summary>
    public Func<bool, int, int, Zeichenmodell?>? BildMitMass(Func<GanglinienWahl, bool, int, int, Zeichenmodell>? auftrag)
    {
        var wahl = Wahl;
        return auftrag is null || wahl is null ? null : (sortiert, breite, hoehe) => auftrag(wahl, sortiert, breite, hoehe);
    }
}
