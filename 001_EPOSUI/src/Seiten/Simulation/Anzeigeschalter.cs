using System;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Ein Schalter des Anzeige-Dialogs, bindbar ueber <see cref="An"/>.
/// </summary>
public sealed class Anzeigeschalter
{
    private readonly Func<bool> _lesen;
    private readonly Action<bool> _setzen;

    public Anzeigeschalter(string name, Func<bool> lesen, Action<bool> setzen)
    {
        // A null name becomes empty, while a null getter or setter throws.
        Name  = name ?? "";
        _lesen  = lesen ?? throw new ArgumentNullException(nameof(lesen));
        _setzen = setzen ?? throw new ArgumentNullException(nameof(setzen));
    }

    public string Name { get; }

    public bool An { get => _lesen(); set => _setzen(value); }

    /// <summary>
    /// Ein Wahlschalter der Gruppe: an waehlt die Option und frischt auf.
    /// Die gewaehlte Option laesst sich nicht abschalten.
    /// </summary>
    public static Anzeigeschalter Wahloption(string name, Func<bool> gewaehlt, Action waehlen, Action auffrischen)
        => new(name, gewaehlt, an =>
        {
            // Switching off the selected option throws, so the group always keeps a selection.
            // Switching off an unselected one does nothing.
            if (an) { waehlen(); auffrischen(); return; }
            if (gewaehlt()) { throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                Resource.KI_DLG_SIM_ANZEIGE_WAHL, name)); }
        });
}
