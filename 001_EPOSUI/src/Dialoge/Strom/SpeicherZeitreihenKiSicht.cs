using System;
using System.Collections.Generic;
using System.Globalization;
using KiKern;
using SpeicherEngine;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Die Sicht des KI-Assistenten auf den Import einer Speicherzeitreihe: jedes Feld liest und
/// schreibt die Optionen des Dialogs über die übergebenen Wege, jede Änderung frischt den Dialog
/// auf. Spalten und Einheiten werden mit ihrem Schlüssel (der Spaltennummer ab 0 bzw. dem Wert
/// der Einheit) geführt, wie ihn die Auswahllisten nennen.
/// </summary>
public sealed class SpeicherZeitreihenKiSicht
{
    private readonly Func<SpeicherZeitreihenOptionen> _optionen;
    private readonly Func<bool> _getrennt;
    private readonly Action<bool> _zeitartSetzen;
    private readonly Action _aufgefrischt;
    private readonly Func<IReadOnlyList<KiWahleintrag>> _spalten;
    private readonly Func<IReadOnlyList<KiWahleintrag>> _einheiten;
    private readonly Func<string> _datei;

    public SpeicherZeitreihenKiSicht(Func<SpeicherZeitreihenOptionen> optionen, Func<bool> getrennt,
        Action<bool> zeitartSetzen, Action aufgefrischt, Func<IReadOnlyList<KiWahleintrag>> spalten,
        Func<IReadOnlyList<KiWahleintrag>> einheiten, Func<string> datei)
    {
        _optionen = optionen;
        _getrennt = getrennt;
        _zeitartSetzen = zeitartSetzen;
        _aufgefrischt = aufgefrischt;
        _spalten = spalten;
        _einheiten = einheiten;
        _datei = datei;
    }

    /// <summary>Die Zeitangabe mit einer Zeitstempelspalte.</summary>
    public const string ZEITSTEMPEL = "Zeitstempel";
    /// <summary>Die Zeitangabe mit getrennten Spalten für Datum und Uhrzeit.</summary>
    public const string GETRENNT = "Datum und Uhrzeit";

    private SpeicherZeitreihenOptionen O => _optionen();

    private void Setzen(Action<SpeicherZeitreihenOptionen> setzen)
    {
        setzen(O);
        _aufgefrischt?.Invoke();
    }

    /// <summary>Der Name der gewählten Datei.</summary>
    public string Datei => _datei?.Invoke() ?? "";

    /// <summary>Die Rolle der Zeitreihe (Last, PV oder Preis).</summary>
    public string Rolle => O.Rolle.ToString();

    /// <summary>Das Trennzeichen der Spalten; „\t“ oder „Tab“ steht für den Tabulator.</summary>
    public string Trennzeichen
    {
        get => O.Trennzeichen == '\t' ? "\\t" : O.Trennzeichen.ToString();
        set => Setzen(o => o.Trennzeichen = Zeichen(value, o.Trennzeichen));
    }

    /// <summary>Der Dezimaltrenner der Werte.</summary>
    public string Dezimaltrenner
    {
        get => O.Dezimaltrenner.ToString();
        set => Setzen(o => o.Dezimaltrenner = Zeichen(value, o.Dezimaltrenner));
    }

    /// <summary>Die Kodierung der Datei (Utf8 oder Windows1252).</summary>
    public string Kodierung
    {
        get => O.Encoding.ToString();
        set
        {
            if (Enum.TryParse(value?.Trim(), true, out SpeicherZeitreihenEncoding k)
                && Enum.IsDefined(k)) Setzen(o => o.Encoding = k);
        }
    }

    public bool Kopfzeile
    {
        get => O.Kopfzeile;
        set => Setzen(o => o.Kopfzeile = value);
    }

    public int ZeilenUeberspringen
    {
        get => O.ZuUeberspringendeZeilen;
        set => Setzen(o => o.ZuUeberspringendeZeilen = Math.Max(0, value));
    }

    /// <summary><see cref="ZEITSTEMPEL"/> oder <see cref="GETRENNT"/>.</summary>
    public string Zeitangabe
    {
        get => _getrennt() ? GETRENNT : ZEITSTEMPEL;
        set
        {
            // The dialog's own switch also resets the time columns, so the AI goes the same way.
            if (string.Equals(value?.Trim(), GETRENNT, StringComparison.OrdinalIgnoreCase)) _zeitartSetzen(true);
            else if (string.Equals(value?.Trim(), ZEITSTEMPEL, StringComparison.OrdinalIgnoreCase)) _zeitartSetzen(false);
        }
    }

    public string Zeitstempelspalte
    {
        get => Spalte(O.ZeitstempelSpalte);
        set => SpalteSetzen(value, (o, s) => o.ZeitstempelSpalte = s);
    }

    public string Zeitstempelformat
    {
        get => O.ZeitstempelFormat;
        set => Setzen(o => o.ZeitstempelFormat = value ?? "");
    }

    public string Datumsspalte
    {
        get => Spalte(O.DatumSpalte);
        set => SpalteSetzen(value, (o, s) => o.DatumSpalte = s);
    }

    public string Datumsformat
    {
        get => O.DatumFormat;
        set => Setzen(o => o.DatumFormat = value ?? "");
    }

    public string Uhrzeitspalte
    {
        get => Spalte(O.UhrzeitSpalte);
        set => SpalteSetzen(value, (o, s) => o.UhrzeitSpalte = s);
    }

    public string Uhrzeitformat
    {
        get => O.UhrzeitFormat;
        set => Setzen(o => o.UhrzeitFormat = value ?? "");
    }

    public string Wertspalte
    {
        get => Spalte(O.WertSpalte);
        set => SpalteSetzen(value, (o, s) => o.WertSpalte = s);
    }

    /// <summary>Die Zeitzone der Zeitstempel; leer heißt UTC.</summary>
    public string Zeitzone
    {
        get => O.ZeitzoneId;
        set => Setzen(o => o.ZeitzoneId = value?.Trim() ?? "");
    }

    /// <summary>Die Lage des Zeitstempels im Intervall (Anfang oder Ende).</summary>
    public string Intervall
    {
        get => O.Konvention.ToString();
        set
        {
            if (Enum.TryParse(value?.Trim(), true, out IntervallKonvention k)
                && k != IntervallKonvention.Default && Enum.IsDefined(k)) Setzen(o => o.Konvention = k);
        }
    }

    /// <summary>Die Einheit der Wertspalte als Schlüssel der Einheitenliste.</summary>
    public string Einheit
    {
        get => ((int)O.Einheit).ToString(CultureInfo.InvariantCulture);
        set
        {
            // Only a unit the list offers for the role may be set.
            var s = Eintrag(EinheitWahl, value);
            if (s != null) Setzen(o => o.Einheit = (SpeicherZeitreihenEinheit)int.Parse(s, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Die Spalten der Vorschau.</summary>
    public IReadOnlyList<KiWahleintrag> SpaltenWahl => _spalten?.Invoke() ?? Array.Empty<KiWahleintrag>();

    /// <summary>Die Einheiten, die die Rolle zulässt.</summary>
    public IReadOnlyList<KiWahleintrag> EinheitWahl => _einheiten?.Invoke() ?? Array.Empty<KiWahleintrag>();

    /// <summary>Eine Spalte ab 0 als Schlüssel; leer für „keine Spalte“ (−1).</summary>
    private static string Spalte(int spalte) => spalte < 0 ? "" : spalte.ToString(CultureInfo.InvariantCulture);

    private void SpalteSetzen(string wert, Action<SpeicherZeitreihenOptionen, int> setzen)
    {
        // A column must be one of the preview; a key or the shown text both name it.
        var s = Eintrag(SpaltenWahl, wert);
        if (s != null) Setzen(o => setzen(o, int.Parse(s, CultureInfo.InvariantCulture)));
    }

    /// <summary>Der Schlüssel des Eintrags, den der Wert als Schlüssel oder Text nennt; <c>null</c> ohne Treffer.</summary>
    private static string Eintrag(IReadOnlyList<KiWahleintrag> liste, string wert)
    {
        var w = wert?.Trim() ?? "";
        foreach (var e in liste)
            if (string.Equals(e.Schluessel, w, StringComparison.OrdinalIgnoreCase)) return e.Schluessel;
        foreach (var e in liste)
            if (string.Equals(e.Text, w, StringComparison.OrdinalIgnoreCase)) return e.Schluessel;
        return null;
    }

    /// <summary>Das Zeichen eines Werts; „\t“ und „Tab“ geben den Tabulator, leer bleibt das alte.</summary>
    private static char Zeichen(string wert, char bisher)
    {
        if (string.IsNullOrEmpty(wert)) return bisher;
        if (wert == "\\t" || string.Equals(wert.Trim(), "Tab", StringComparison.OrdinalIgnoreCase)) return '\t';
        return wert[0];
    }
}
