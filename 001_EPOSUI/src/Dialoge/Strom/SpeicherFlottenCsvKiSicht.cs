using KiKern;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Die Sicht der KI auf den Flotten-CSV-Import (Maske SpeicherFlottenCsv): CSV-Aufbau, Zeitangabe,
/// Wertspalten, Einheiten und bei den Prognosen die Spalten der Prognosezuordnung. Gelesen wird aus
/// der laufenden Zuordnung des Dialogs; geschrieben wird über den Setzweg des Dialogs, der den Wert
/// prüft und die Vorschau nachzieht. Auswahlfelder stehen als Platz in ihrer Liste, Spalten als
/// Spaltennummer ab 0 (-1 = nicht vorhanden).
/// </summary>
public sealed class SpeicherFlottenCsvKiSicht
{
    private readonly Func<SpeicherFlottenCsvOptionen> _optionen;
    private readonly Func<bool> _getrennteZeit;
    private readonly Func<bool> _prognosen;
    private readonly Action<string, object> _setzen;
    private readonly Func<string, IReadOnlyList<KiWahleintrag>> _wahl;

    public SpeicherFlottenCsvKiSicht(
        Func<SpeicherFlottenCsvOptionen> optionen,
        Func<bool> getrennteZeit,
        Func<bool> prognosen,
        Action<string, object> setzen,
        Func<string, IReadOnlyList<KiWahleintrag>> wahl)
    {
        _optionen = optionen;
        _getrennteZeit = getrennteZeit;
        _prognosen = prognosen;
        _setzen = setzen;
        _wahl = wahl;
    }

    private SpeicherZeitreihenOptionen Zeit => _optionen().Zeitbasis;

    /// <summary>
    /// Warum ein Feld gerade nicht gesetzt werden kann; leer, wenn es offen ist. Die Spalten und
    /// Formate von Zeitstempel bzw. Datum und Uhrzeit gelten nur in ihrer Zeitangabe, die Spalten
    /// der Prognosezuordnung nur bei den Prognosen.
    /// </summary>
    public string Sperrgrund(string feld)
    {
        bool getrennt = _getrennteZeit();
        return feld switch
        {
            nameof(Zeitstempelspalte) or nameof(Zeitstempelformat) when getrennt => Resource.KI_FCSV_NUR_EINE_SPALTE,
            nameof(Datumsspalte) or nameof(Uhrzeitspalte) or nameof(Datumsformat) or nameof(Uhrzeitformat)
                when !getrennt => Resource.KI_FCSV_NUR_GETRENNT,
            nameof(SnapshotId) or nameof(BekanntSeit) or nameof(Entscheidung) when !_prognosen() => Resource.KI_FCSV_NUR_PROGNOSEN,
            _ => ""
        };
    }

    /// <summary>Trennzeichen: 0 Semikolon, 1 Komma, 2 Tabulator.</summary>
    public int? Trennzeichen
    {
        get => Zeit.Trennzeichen switch { ',' => 1, '\t' => 2, _ => 0 };
        set => _setzen(nameof(Trennzeichen), value!);
    }

    /// <summary>Dezimaltrenner: 0 Komma, 1 Punkt.</summary>
    public int? Dezimaltrenner
    {
        get => Zeit.Dezimaltrenner == '.' ? 1 : 0;
        set => _setzen(nameof(Dezimaltrenner), value!);
    }

    /// <summary>Kodierung der Datei als Platz in der Liste der Kodierungen.</summary>
    public int? Kodierung
    {
        get => (int)Zeit.Encoding;
        set => _setzen(nameof(Kodierung), value!);
    }

    /// <summary>Die erste Zeile ist eine Kopfzeile.</summary>
    public bool Kopfzeile
    {
        get => Zeit.Kopfzeile;
        set => _setzen(nameof(Kopfzeile), value);
    }

    /// <summary>Zeilen, die vor den Daten übersprungen werden.</summary>
    public int? ZeilenUeberspringen
    {
        get => Zeit.ZuUeberspringendeZeilen;
        set => _setzen(nameof(ZeilenUeberspringen), value!);
    }

    /// <summary>Zeitangabe: 0 eine Zeitstempelspalte, 1 Datum und Uhrzeit getrennt.</summary>
    public int? Zeitangabe
    {
        get => _getrennteZeit() ? 1 : 0;
        set => _setzen(nameof(Zeitangabe), value!);
    }

    public int? Zeitstempelspalte
    {
        get => Zeit.ZeitstempelSpalte;
        set => _setzen(nameof(Zeitstempelspalte), value!);
    }

    public string Zeitstempelformat
    {
        get => Zeit.ZeitstempelFormat;
        set => _setzen(nameof(Zeitstempelformat), value ?? "");
    }

    public int? Datumsspalte
    {
        get => Zeit.DatumSpalte;
        set => _setzen(nameof(Datumsspalte), value!);
    }

    public int? Uhrzeitspalte
    {
        get => Zeit.UhrzeitSpalte;
        set => _setzen(nameof(Uhrzeitspalte), value!);
    }

    public string Datumsformat
    {
        get => Zeit.DatumFormat;
        set => _setzen(nameof(Datumsformat), value ?? "");
    }

    public string Uhrzeitformat
    {
        get => Zeit.UhrzeitFormat;
        set => _setzen(nameof(Uhrzeitformat), value ?? "");
    }

    /// <summary>Kennung der Zeitzone.</summary>
    public string Zeitzone
    {
        get => Zeit.ZeitzoneId;
        set => _setzen(nameof(Zeitzone), value ?? "");
    }

    /// <summary>Lage des Werts im Intervall: 0 Anfang, 1 Ende.</summary>
    public int? Intervall
    {
        get => Zeit.Konvention == IntervallKonvention.Ende ? 1 : 0;
        set => _setzen(nameof(Intervall), value!);
    }

    /// <summary>Einheit der Leistungsspalten.</summary>
    public int? LeistungEinheit
    {
        get => (int)_optionen().LeistungEinheit;
        set => _setzen(nameof(LeistungEinheit), value!);
    }

    /// <summary>Einheit der Preisspalten.</summary>
    public int? PreisEinheit
    {
        get => (int)_optionen().PreisEinheit;
        set => _setzen(nameof(PreisEinheit), value!);
    }

    public int? Last
    {
        get => _optionen().LastSpalte;
        set => _setzen(nameof(Last), value!);
    }

    public int? Pv
    {
        get => _optionen().PvSpalte;
        set => _setzen(nameof(Pv), value!);
    }

    public int? Bhkw
    {
        get => _optionen().BhkwSpalte;
        set => _setzen(nameof(Bhkw), value!);
    }

    public int? Bezug
    {
        get => _optionen().BezugSpalte;
        set => _setzen(nameof(Bezug), value!);
    }

    public int? PvPreis
    {
        get => _optionen().PvPreisSpalte;
        set => _setzen(nameof(PvPreis), value!);
    }

    public int? BhkwPreis
    {
        get => _optionen().BhkwPreisSpalte;
        set => _setzen(nameof(BhkwPreis), value!);
    }

    public int? BatteriePreis
    {
        get => _optionen().BatteriePreisSpalte;
        set => _setzen(nameof(BatteriePreis), value!);
    }

    public int? SnapshotId
    {
        get => _optionen().SnapshotIdSpalte;
        set => _setzen(nameof(SnapshotId), value!);
    }

    public int? BekanntSeit
    {
        get => _optionen().BekanntSeitSpalte;
        set => _setzen(nameof(BekanntSeit), value!);
    }

    public int? Entscheidung
    {
        get => _optionen().EntscheidungSpalte;
        set => _setzen(nameof(Entscheidung), value!);
    }

    // Die Auswahleinträge je Feld, aus denselben Listen wie das Formular.
    public IReadOnlyList<KiWahleintrag> TrennzeichenWahl => _wahl(nameof(Trennzeichen));
    public IReadOnlyList<KiWahleintrag> DezimaltrennerWahl => _wahl(nameof(Dezimaltrenner));
    public IReadOnlyList<KiWahleintrag> KodierungWahl => _wahl(nameof(Kodierung));
    public IReadOnlyList<KiWahleintrag> ZeitangabeWahl => _wahl(nameof(Zeitangabe));
    public IReadOnlyList<KiWahleintrag> ZeitstempelspalteWahl => _wahl(nameof(Zeitstempelspalte));
    public IReadOnlyList<KiWahleintrag> DatumsspalteWahl => _wahl(nameof(Datumsspalte));
    public IReadOnlyList<KiWahleintrag> UhrzeitspalteWahl => _wahl(nameof(Uhrzeitspalte));
    public IReadOnlyList<KiWahleintrag> IntervallWahl => _wahl(nameof(Intervall));
    public IReadOnlyList<KiWahleintrag> LeistungEinheitWahl => _wahl(nameof(LeistungEinheit));
    public IReadOnlyList<KiWahleintrag> PreisEinheitWahl => _wahl(nameof(PreisEinheit));
    public IReadOnlyList<KiWahleintrag> LastWahl => _wahl(nameof(Last));
    public IReadOnlyList<KiWahleintrag> PvWahl => _wahl(nameof(Pv));
    public IReadOnlyList<KiWahleintrag> BhkwWahl => _wahl(nameof(Bhkw));
    public IReadOnlyList<KiWahleintrag> BezugWahl => _wahl(nameof(Bezug));
    public IReadOnlyList<KiWahleintrag> PvPreisWahl => _wahl(nameof(PvPreis));
    public IReadOnlyList<KiWahleintrag> BhkwPreisWahl => _wahl(nameof(BhkwPreis));
    public IReadOnlyList<KiWahleintrag> BatteriePreisWahl => _wahl(nameof(BatteriePreis));
    public IReadOnlyList<KiWahleintrag> SnapshotIdWahl => _wahl(nameof(SnapshotId));
    public IReadOnlyList<KiWahleintrag> BekanntSeitWahl => _wahl(nameof(BekanntSeit));
    public IReadOnlyList<KiWahleintrag> EntscheidungWahl => _wahl(nameof(Entscheidung));
}
