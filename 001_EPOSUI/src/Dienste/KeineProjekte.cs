/*
 * Stands in for hosts without project data: both lists are empty, there is no CHP data, and every
 * other member keeps the interface default.
 */
using System.Collections.Generic;
using WindowsFormsApplication1;
using EPOS.UI.Dialoge.Kosten;
namespace EPOS.UI.Dienste;

/// <summary>Leere Projektliste fuer Hosts ohne Projektdaten.</summary>
public sealed class KeineProjekte : IProjektQuelle
{
    public IReadOnlyList<ProjektZeile> Projekte() => [];
    public IReadOnlyList<(int Id, string Name)> Energietraeger() => [];

    /// <summary>
    /// An empty message counts as success, so callers see the transfer as accepted although nothing
    /// is stored.
    /// </summary>
    public string? EnergietraegerUebernehmen(int idProjekt, EnergietraegerVarianteErgebnis ergebnis) => "";
    public BhkwDialogDaten? BhkwDaten(int idProjekt) => null;
}
