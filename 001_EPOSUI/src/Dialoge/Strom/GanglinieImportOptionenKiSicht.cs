using KiKern;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Die Sicht der KI auf die Reiheoptionen eines Ganglinienimports (Maske
/// Form_GanglinieImportOptionen). Gelesen wird über den Lesezugriff des Dialogs je Feldname,
/// geschrieben über seinen Setzweg, der die Regeln der Maske anwendet. Auswahlfelder stehen als
/// Platz in ihrer Liste. Was das Format festlegt (Einheit, Raster, Jahr) und das Blatt außerhalb
/// von Excel-Dateien ist gesperrt.
/// </summary>
public sealed class GanglinieImportOptionenKiSicht
{
    private readonly Func<string, int> _lesen;
    private readonly Func<bool> _kopfzeile;
    private readonly Action<string, object?> _setzen;
    private readonly Func<string, IReadOnlyList<KiWahleintrag>> _wahl;
    private readonly Func<bool> _istExcel;
    private readonly Func<GanglinienImportFormat> _format;

    public GanglinieImportOptionenKiSicht(Func<string, int> lesen, Func<bool> kopfzeile,
        Action<string, object?> setzen, Func<string, IReadOnlyList<KiWahleintrag>> wahl,
        Func<bool> istExcel, Func<GanglinienImportFormat> format)
    {
        _lesen = lesen;
        _kopfzeile = kopfzeile;
        _setzen = setzen;
        _wahl = wahl;
        _istExcel = istExcel;
        _format = format;
    }

    /// <summary>
    /// Warum ein Feld gerade nicht gesetzt werden kann; null, wenn es offen ist.
    /// </summary>
    public string? Sperrgrund(string feld)
    {
        GanglinienImportFormat f = _format();
        return feld switch
        {
            nameof(Einheit) when !f.Einheitswahl => Resource.KI_GIO_FORMAT_FEST,
            nameof(Raster) when !f.Rasterwahl => Resource.KI_GIO_FORMAT_FEST,
            nameof(Jahr) when !f.Jahresfeld => Resource.KI_GIO_KEIN_JAHR,
            nameof(Blatt) when !_istExcel() => Resource.KI_GIO_NUR_EXCEL,
            _ => null
        };
    }

    /// <summary>Die Einträge der Auswahlliste eines Feldes.</summary>
    public IReadOnlyList<KiWahleintrag> Eintraege(string feld) => _wahl(feld);

    public int? Trennzeichen { get => _lesen(nameof(Trennzeichen)); set => _setzen(nameof(Trennzeichen), value); }
    public int? Dezimaltrenner { get => _lesen(nameof(Dezimaltrenner)); set => _setzen(nameof(Dezimaltrenner), value); }
    public int? Wertspalte { get => _lesen(nameof(Wertspalte)); set => _setzen(nameof(Wertspalte), value); }
    public int? Zeitspalte { get => _lesen(nameof(Zeitspalte)); set => _setzen(nameof(Zeitspalte), value); }
    public int? Einheit { get => _lesen(nameof(Einheit)); set => _setzen(nameof(Einheit), value); }
    public int? Raster { get => _lesen(nameof(Raster)); set => _setzen(nameof(Raster), value); }
    public int? Konvention { get => _lesen(nameof(Konvention)); set => _setzen(nameof(Konvention), value); }
    public int? Blatt { get => _lesen(nameof(Blatt)); set => _setzen(nameof(Blatt), value); }

    /// <summary>Die erste Zeile ist eine Kopfzeile.</summary>
    public bool Kopfzeile { get => _kopfzeile(); set => _setzen(nameof(Kopfzeile), value); }

    public int? ErsteDatenzeile { get => _lesen(nameof(ErsteDatenzeile)); set => _setzen(nameof(ErsteDatenzeile), value); }
    public int? Zeilenzahl { get => _lesen(nameof(Zeilenzahl)); set => _setzen(nameof(Zeilenzahl), value); }
    public int? Jahr { get => _lesen(nameof(Jahr)); set => _setzen(nameof(Jahr), value); }

    /// <summary>Das Bild der Datei, das das Format vorgibt (Zeitraum oder Tag).</summary>
    public string Bildart => _format().Bildart.ToString();
}
