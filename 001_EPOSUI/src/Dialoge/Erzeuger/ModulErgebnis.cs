/*
 * Holds the result of the module dialog and the delegates the dialog uses to read, save, delete
 * and duplicate records in the shared catalogue. It also wraps a StrangZeile as an editable view:
 * plain fields pass straight through to the wrapped strang. Inverter and module choices are read
 * from and written to the PhotovoltaikKiSicht's selection delegates.
 */
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Ergebnis des Moduldialogs: ob bestätigt wurde, und der Bezeichner.
/// </summary>
public sealed record ModulErgebnis(bool Bestaetigt, string Bezeichner);

/// <summary>
/// Die Wege des Dialogs zum gemeinsamen Katalog.
/// </summary>
public sealed class ModulKatalogWege
{
    /// <summary>
    /// The five required delegates must be set in the object initializer, while Schloss and both
    /// import providers may stay null.
    /// </summary>
    public required Func<IReadOnlyList<Katalogfilterzeile>> Katalogzeilen { get; init; }
    public required Func<string, IReadOnlyList<ModulFeldwert>> Detail { get; init; }
    public required Func<IReadOnlyList<ModulFeldwert>, bool, string, KatalogSpeicherErgebnis> Speichern { get; init; }
    public required Func<string, KatalogSpeicherErgebnis> Loeschen { get; init; }
    public required Func<int, string, KatalogSpeicherErgebnis> Duplizieren { get; init; }
    public Bausteine.Schlossweg? Schloss { get; init; }
    public Func<IReadOnlyDictionary<string, object>>? ModulImportGaben { get; init; }
    public Func<IReadOnlyDictionary<string, object>>? KatalogImportGaben { get; init; }
}

/// <summary>
/// Sicht auf einen Strang: dieselben Felder wie StrangZeile, Wechselrichter
/// und Modul laufen über die Auswahl der PhotovoltaikKiSicht.
/// </summary>
public sealed class StrangKiZeile
{
    private readonly StrangZeile _s;
    private readonly PhotovoltaikKiSicht _sicht;

    /// <summary>
    /// Both arguments are stored as given, and the view keeps no state of its own beyond them.
    /// </summary>
    internal StrangKiZeile(StrangZeile strang, PhotovoltaikKiSicht sicht)
    {
        _s = strang;
        _sicht = sicht;
    }

    /// <summary>
    /// A null name is stored as an empty string, so the strang never receives null here.
    /// </summary>
    public string Bezeichner { get => _s.Bezeichner; set => _s.Bezeichner = value ?? ""; }
    public int? Geraetenummer { get => _s.Geraetenummer; set => _s.Geraetenummer = value; }
    public int? Mppt { get => _s.Mppt; set => _s.Mppt = value; }
    public int? ModuleReihe { get => _s.ModuleReihe; set => _s.ModuleReihe = value; }
    public int? StraengeParallel { get => _s.StraengeParallel; set => _s.StraengeParallel = value; }
    public int? Neigung { get => _s.Neigung; set => _s.Neigung = value; }
    public int? Azimut { get => _s.Azimut; set => _s.Azimut = value; }

    public int? Wechselrichter
    {
        // A choice from Strangwahl wins; if the delegate, its result or the choice is null, a
        // WechselrichterId above zero gives null and otherwise 0, e.g. no Strangwahl with id 0
        // yields 0, with id 7 yields null.
        get => _sicht.Strangwahl?.Invoke()?.GeraetAuswahl(_s) ?? (_s.WechselrichterId > 0 ? null : 0);
        // A cleared value (null) is passed on as 0.
        set => _sicht.Wahlweg.GeraetWaehlen(_s, value ?? 0);
    }

    public int? Modul
    {
        // Same fallback as Wechselrichter, using ModulAuswahl and ModulId.
        get => _sicht.Strangwahl?.Invoke()?.ModulAuswahl(_s) ?? (_s.ModulId > 0 ? null : 0);
        set => _sicht.Wahlweg.ModulWaehlen(_s, value ?? 0);
    }
}
