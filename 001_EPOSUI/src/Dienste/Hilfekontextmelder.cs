namespace EPOS.UI.Dienste;

/// <summary>
/// Meldet den Hilfekontext des aktuellen Dialogs an die Oberfläche weiter.
/// </summary>
public sealed class Hilfekontextmelder(Action<Hilfekontext> senke)
{
    /// <summary>
    /// A null sink fails at construction, so Melden never calls a missing one.
    /// </summary>
    private readonly Action<Hilfekontext> _senke = senke ?? throw new ArgumentNullException(nameof(senke));

    /// <summary>Meldet, daß der aktuelle Dialog in den Hilfebereich gehört.</summary>
    public void Melden(Hilfekontext kontext) => _senke(kontext);
}
