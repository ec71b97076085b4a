using System.Text.Json;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>
///     Der PV-Vergütungsstand eines Projektmodells: das wirksame Modell, ob es übernommen
///     wurde, und die Id seiner Quelle.
/// </summary>
public sealed class PvVerguetungStand
{
    /// <summary>Das wirksame PV-Modell; null, wenn es kein Projektmodell gibt.</summary>
    public readonly ProjektPhotovoltaikModel Modell;

    /// <summary>Ob das Modell übernommen wurde.</summary>
    public readonly bool Uebernommen;

    /// <summary>Die Id der Quelle des Modells.</summary>
    public readonly int IdQuelle;

    /// <summary>
    /// Holds the state as given; nothing here checks that the source id fits the model.
    /// </summary>
    public PvVerguetungStand(ProjektPhotovoltaikModel modell, bool uebernommen, int idQuelle)
    {
        Modell = modell;
        Uebernommen = uebernommen;
        IdQuelle = idQuelle;
    }

    /// <summary>Ob ein Modell vorhanden und aktiv ist.</summary>
    public bool Aktiv => Modell != null && Modell.Aktiv;
}
