using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Solarthermie;

/// <summary>
/// Die Sicht des Assistenten auf die Solarkollektorenmaske (Form_SolarKollektoren): die Eingaben
/// der gewählten Projektzeile und die Tafel „Alle Daten“. Ohne gewählte Projektzeile sind die
/// Eingaben leer und nicht setzbar.
/// </summary>
public sealed class SolarkollektorenKiSicht
{
    /// <summary>Die Eingaben der gewählten Projektzeile; <c>null</c> ohne Wahl.</summary>
    public Func<SolarkollektorenEingaben?>? Eingabenquelle { get; init; }

    /// <summary>Die Zahl der Projektzeilen.</summary>
    public Func<int>? Zeilenzahl { get; init; }

    /// <summary>Die Eingaben einer Einzelwahl; wählt bei genau einer Zeile diese.</summary>
    public Func<SolarkollektorenEingaben?>? Einzelwahl { get; init; }

    /// <summary>Die Tafel „Alle Daten“ des gewählten Satzes.</summary>
    public Dialoge.Erzeuger.AlleDatenTafel? AlleDaten { get; init; }

    private SolarkollektorenEingaben? E => Eingabenquelle?.Invoke();

    /// <summary>
    /// Warum ein Feld gerade nicht gesetzt werden kann; <c>null</c>, wenn es offen ist. Die
    /// Alle-Daten-Felder folgen ihrer Tafel, die Eingaben brauchen eine gewählte Projektzeile.
    /// </summary>
    public string? Sperrgrund(string feld)
    {
        if (!string.IsNullOrEmpty(feld) && feld.StartsWith(KiDialoge.KATALOGFELD_VORSILBE, StringComparison.OrdinalIgnoreCase))
            return AlleDaten is null ? Resource.KI_DLG_ALLE_DATEN_ZU : AlleDaten.Sperrgrund?.Invoke();
        return E is null ? Resource.KI_ERZ_KEINE_PROJEKTZEILE : null;
    }

    private void Setzen(Action<SolarkollektorenEingaben> setzen)
    {
        if (E is { } e) setzen(e);
    }

    public int? Anzahl { get => E?.Anzahl; set => Setzen(e => e.Anzahl = value); }
    public int? Neigung { get => E?.Neigung; set => Setzen(e => e.Neigung = value); }
    public int? Azimut { get => E?.Azimut; set => Setzen(e => e.Azimut = value); }
    public double? PumpenleistungW { get => E?.PumpenleistungW; set => Setzen(e => e.PumpenleistungW = value); }
    public double? VerlusteProzent { get => E?.VerlusteProzent; set => Setzen(e => e.VerlusteProzent = value); }
    public bool ArbeitstemperaturAusSpeicher { get => E?.ArbeitstemperaturAusSpeicher ?? false; set => Setzen(e => e.ArbeitstemperaturAusSpeicher = value); }
    public double? GraedigkeitK { get => E?.GraedigkeitK; set => Setzen(e => e.GraedigkeitK = value); }
    public double? SpreizungK { get => E?.SpreizungK; set => Setzen(e => e.SpreizungK = value); }
    public double? Albedo { get => E?.Albedo; set => Setzen(e => e.Albedo = value); }
}
