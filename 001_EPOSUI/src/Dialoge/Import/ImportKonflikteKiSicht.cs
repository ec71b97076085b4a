namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Die Sicht des Assistenten auf die Klärungsmaske zum Import: je Zeile die Aktion (als Stelle unter
/// den erlaubten Aktionen) und der Name. Gesetzt wird über dieselben Wege wie im Raster.
/// </summary>
public sealed class ImportKonflikteKiSicht
{
    private readonly Func<List<ImportKonflikteDialog.Zeile>> _zeilen;
    private readonly Action<ImportKonflikteDialog.Zeile, int?> _aktionSetzen;
    private readonly Action<ImportKonflikteDialog.Zeile, string> _nameSetzen;

    public ImportKonflikteKiSicht(
        Func<List<ImportKonflikteDialog.Zeile>> zeilen,
        Action<ImportKonflikteDialog.Zeile, int?> aktionSetzen,
        Action<ImportKonflikteDialog.Zeile, string> nameSetzen)
    {
        _zeilen = zeilen;
        _aktionSetzen = aktionSetzen;
        _nameSetzen = nameSetzen;
    }

    /// <summary>Je Zeile der Maske eine Zeile der Sicht, in derselben Reihenfolge.</summary>
    public IReadOnlyList<KiZeile> Zeilen
        => (_zeilen?.Invoke() ?? []).Select(z => new KiZeile(this, z)).ToList();

    /// <summary>Eine Zeile der Sicht.</summary>
    public sealed class KiZeile
    {
        private readonly ImportKonflikteKiSicht _sicht;
        private readonly ImportKonflikteDialog.Zeile _zeile;

        internal KiZeile(ImportKonflikteKiSicht sicht, ImportKonflikteDialog.Zeile zeile)
        {
            _sicht = sicht;
            _zeile = zeile;
        }

        /// <summary>Stelle der gewählten Aktion unter den erlaubten.</summary>
        public int? Aktion
        {
            get => _zeile.AktionPlatz;
            set => _sicht._aktionSetzen(_zeile, value);
        }

        /// <summary>Der Name; wirksam bei „Als neu anlegen“.</summary>
        public string Name
        {
            get => _zeile.Name;
            set => _sicht._nameSetzen(_zeile, value ?? "");
        }
    }
}
