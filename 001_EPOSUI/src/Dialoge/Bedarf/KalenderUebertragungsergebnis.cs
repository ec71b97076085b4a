using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf;

/// Blatt: BedarfsrechnungKalenderUebertragung.razor — Zeilen der Übernahme aus der
/// Bedarfsrechnung in den Kalender: Ort, Zielname, Größe, Weg und Befund.
public sealed record KalenderUebertragungszeile(KonditionierungOrt Ort, string Zielname, KonditionierungGroesse Groesse, KalenderUebertragungsweg Weg, KalenderUebertragungsbefund Befund, KalenderSperrgrund Grund, string Meldung, int Tage, int Stunden, IReadOnlyList<string> Bleibt, bool NachtzeileBleibt, bool FerienAbgelehnt)
{
    /// Ändert diese Zeile den Kalender?
    public bool Aendert => Befund is KalenderUebertragungsbefund.Neu or KalenderUebertragungsbefund.Replaziert;
}

/// Ergebnis der Übernahme aus der Bedarfsrechnung in den Kalender (Blatt
/// BedarfsrechnungKalenderUebertragung.razor).
public sealed record KalenderUebertragungsergebnis(bool Ok, string Meldung, KonditionierungStand? Stand, IReadOnlyList<KalenderUebertragungszeile> Zeilen)
{
    /// <summary>Ergebnis ohne Vorschau: nichts zu liefern.</summary>
    public static KalenderUebertragungsergebnis Fehler(string meldung) => new(false, meldung ?? "", null, []);

    /// Ändert mindestens eine Zeile den Kalender?
    public bool Aendert => Ok && Zeilen.Any(z => z.Aendert);
}
