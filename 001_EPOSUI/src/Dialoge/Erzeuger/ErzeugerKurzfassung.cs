using System.Globalization;
using EPOS.UI.Dialoge.Waermepumpe;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die kurzen Darstellungen eines Wärmeerzeugers — je Häppchen und Kartenkopf der Übersicht:
/// die zweizeilige Kennzeile und die Warnkrone. Beide lesen die Betriebsdaten des Erzeugers
/// über sein Betriebszeiten-Objekt (<see cref="IBetriebszeitenSatz"/>) — anlagenweit nach der
/// Bedeutung, nicht an einen Erzeugerbezeichner gebunden.
///
/// Eigene Schicht neben <see cref="Darstellung"/> (die Bezeichnung ist fachbereichsübergreifend).
/// </summary>
public static class ErzeugerKurzfassung
{
    /// <summary>
    /// Die Kennzeile eines Häppchens: <c>Vorlauf max. … °C · Betriebszeiten immer verfügbar</c>.
    /// Was fehlt oder fehlerhaft ist, steht in roter Schrift neben dem Häppchen (die Warnkrone) —
    /// nicht in der Kennzeile. Leer, wo der Textspeicher keine Anzeige hergibt.
    /// </summary>
    public static string Kennzeile(IBetriebszeitenSatz satz)
    {
        return string.Join(" · ", Teile(satz));
    }

    /// <summary>Die einzelnen Teile der Kennzeile; gegliedert, weil die Karte sie untereinander setzt.</summary>
    public static IReadOnlyList<string> Teile(IBetriebszeitenSatz satz)
    {
        // A missing set gives an empty list, so Kennzeile then returns an empty string rather than
        // failing.
        if (satz is null)
        {
            return [];
        }

        WaermepumpeKonfigurationTexte texteW = new();
        BetriebszeitenTexte texte = BetriebszeitenTexte.FuerErzeuger();
        List<string> teile = [];

        // The maximum flow temperature is left out only when the schedule has no error but the
        // general check still reports one, or when the set does not request it. In every other
        // case it is shown, including when the schedule itself is faulty.
        if (!(Betriebszeitenregeln.ZeitprogrammFehler(satz) is null
              && Betriebszeitenregeln.Fehler(satz, texte) is not null)
            && satz.MitVorlaufMax)
        {
            // Der Text immer in voller Länge: von einer Zeilenbreite abhängende Schnitte liefen
            // zu verschiedenen Kacheln verschieden und hingen an der Darstellung statt am Text.
            teile.Add(Vorlauf(satz, texteW, CultureInfo.CurrentCulture));
        }

        // The fallback text is used only if the resource lookup gives nothing. A null result means
        // the operating-time part is dropped entirely, with no empty separator.
        string? kennteil = Betriebszeitenregeln.Kennzeilenteil(
            satz, texte, T("SIMKONF_WP_KURZ_BZ_IMMER", "Betriebszeiten immer verfügbar"));
        if (kennteil is not null)
        {
            teile.Add(kennteil);
        }


        return teile;
    }

    /// <summary>
    /// Die Meldungen für das Hinweisdreieck: wie an den Knoten — es meldet die Angabe,
    /// die der Staat braucht, überall am selben Platz.
    /// </summary>
    public static IReadOnlyList<string> Warnungen(IBetriebszeitenSatz satz)
    {
        // A null or empty error text gives an empty list, so the warning triangle has nothing to
        // show.
        string? fehler = Betriebszeitenregeln.Fehler(satz, BetriebszeitenTexte.FuerErzeuger());
        return string.IsNullOrEmpty(fehler) ? [] : [fehler];
    }

    /// <summary>
    /// Der Krautext des Hinweisdreiecks: die Meldungen unter einer Zeile als Aufzählung.
    /// Die Zeile sagt, wer sich angesprochen fühlen soll — die Meldungen stehen je an der
    /// Stelle ihrer Angabe, eine Zeile im Dialog je Erzeuger wäre hier aber wieder dieselbe
    /// Schwemme aufs andere Blatt.
    /// </summary>
    public static string Warntext(IReadOnlyList<string> warnungen)
    {
        // Each warning goes on its own bulleted line under the heading. For example, "A" and "B"
        // become the heading, a newline, "• A", a newline, "• B".
        string schluessel = T("SIMKONF_ERZ_KURZ_WARNCHIP_TIP", "Die Betriebszeiten der Anlage melden:");
        return schluessel + Environment.NewLine + "• "
               + string.Join(Environment.NewLine + "• ", warnungen);
    }

    private static string Vorlauf(IBetriebszeitenSatz satz, WaermepumpeKonfigurationTexte texte, CultureInfo k)
    {
        // A value actually read from the device takes precedence over the preset and is shown
        // without a source note. "0.#" drops a zero fraction, so 55.0 shows as "55", while 57.5
        // shows as "57,5" under a German culture.
        if (satz.VorlaufMax is { } lesend)
        {
            return $"{texte.LabelHoechstvorlaufLesen} {lesend.ToString("0.#", k)} °C";
        }

        int? vorgabe = satz.Vorlauf;
        // Null, zero or negative presets show a dash instead of a number, and the label still
        // marks the value as coming from the preset.
        string zahl = vorgabe is > 0 ? $"{vorgabe!.Value.ToString(k)} °C" : "—";
        return $"{texte.LabelHoechstvorlaufLesen} {zahl} ({texte.HerkunftVorgabe})";
    }

    // Der Textspeicher oder ein Schlüssel aus einer zum Lauf fehlenden Übersetzung darf die
    // Anzeige nicht leer lassen.
    private static string T(string schluessel, string rueckfall)
    {
        string? wert = null;
        try
        {
            // Any exception from the resource lookup is swallowed. Both a missing key and an empty
            // resource string end in the fallback, so the display never shows a blank label.
            wert = WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel);
        }
        catch
        {
            // Textspeicher ohne die Ressource → der Rückweg unten.
        }

        return string.IsNullOrEmpty(wert) ? rueckfall : wert;
    }
}
