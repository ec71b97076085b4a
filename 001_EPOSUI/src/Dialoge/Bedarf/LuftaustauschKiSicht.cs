namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Luftaustauschs: die Luftströme des Arbeitsstands mit den Namen ihrer Zonen
/// und dem Volumenstrom. Die Liste wird bei jedem Zugriff neu gelesen; ein fehlender Leser ergibt
/// eine leere Liste.
/// </summary>
public sealed class LuftaustauschKiSicht
{
    /// <summary>Liest den aktuellen Arbeitsstand.</summary>
    public Func<IReadOnlyList<ZonenluftstromDaten>> StroemeLesen { get; init; }

    /// <summary>Die Bezeichnung einer Zone aus ihrer Nummer; leer ohne Nummer.</summary>
    public Func<int?, string> Zonenname { get; init; }

    /// <summary>Die Luftströme als Zeilen der KI (KiDialoge: LuftaustauschKiSicht.Luftstroeme[]).</summary>
    public IReadOnlyList<LuftaustauschKiZeile> Luftstroeme =>
        (StroemeLesen?.Invoke() ?? [])
            .Select(l => new LuftaustauschKiZeile(l, Zonenname))
            .ToList();
}

/// <summary>
/// Ein Luftstrom in der KI-Sicht. Die Zonen erscheinen mit ihrer Bezeichnung, der Volumenstrom
/// wird direkt auf der Zeile des Arbeitsstands gelesen und gesetzt.
/// </summary>
public sealed class LuftaustauschKiZeile
{
    private readonly ZonenluftstromDaten _zeile;
    private readonly Func<int?, string> _zonenname;

    public LuftaustauschKiZeile(ZonenluftstromDaten zeile, Func<int?, string> zonenname)
    {
        _zeile = zeile;
        _zonenname = zonenname;
    }

    /// <summary>Die erste Zone; ohne Namensleser ihre Nummer.</summary>
    public string ZoneA => Name(_zeile.IdZoneA);

    /// <summary>Die zweite Zone; ohne Namensleser ihre Nummer.</summary>
    public string ZoneB => Name(_zeile.IdZoneB);

    /// <summary>Der Volumenstrom in m³/h.</summary>
    public double? Volumenstrom
    {
        get => _zeile.Volumenstrom;
        set => _zeile.Volumenstrom = value;
    }

    private string Name(int? id) =>
        _zonenname?.Invoke(id) ?? id?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "";
}
