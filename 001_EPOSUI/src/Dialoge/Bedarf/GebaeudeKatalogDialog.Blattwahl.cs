/*
 * Opens a dialog sheet chosen by the first item of the pair. For "b" and "c" it tries an import
 * route, then a route built without a set Zonensperre, and otherwise runs the matching Pruefgruppe
 * check. For "d" it loads editor inputs for the given identifier or falls back to
 * HuelleBauteilOeffnen.
 */
using EPOS.UI;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
    {
        private async Task BlattOeffnenAsync((string, string) weg)
        {
            switch (weg.Item1)
            {
                case "b":
                    // The import is taken only when ImportPlanweg is set and the delegate returns
                    // a non-null value; otherwise it falls through to the zone route.
                    if (ImportPlanweg && ImportSchnellzuordnung?.Invoke() is { } import)
                    {
                        _blattB = import;
                        break;
                    }
                    Func<IReadOnlyList<ZoneDaten>, AufbauSchnellImportDaten> schnellzuordnung = Zonen?.Schnellzuordnung;
                    if (schnellzuordnung != null && Zonensperre == null)
                    {
                        // The lambda calls the delegate captured above with _arbeit.Zonen.
                        _blattB = AufbauSchnellzuordnungWeg.Import(() => schnellzuordnung(_arbeit.Zonen),
                            Katalogaufbauwahl, KatalogaufbauSetzen, null, null);
                        _blattB.Bauteileditor = BlattBBauteileditor;
                        break;
                    }
                    await BeiPruefgruppe(Pruefgruppe.AufbautenStoffwerte);
                    break;

                case "c":
                    if (ImportFehlendWeg && FehlendWeg() is { } importiert)
                    {
                        _blattC = importiert;
                        break;
                    }
                    // FehlendWeg runs twice when ImportFehlendWeg is set and its first call
                    // returned null.
                    if (Zonensperre == null && FehlendWeg() is { } fehlend)
                    {
                        _blattC = fehlend;
                        break;
                    }
                    await BeiPruefgruppe(Pruefgruppe.GeometrieBauteile);
                    break;

                case "d":
                    // A null identifier leaves every sheet unchanged.
                    if (weg.Item2 is { } kennung)
                    {
                        if (EditorGaben(kennung) is { } gaben)
                        {
                            _blattD = gaben;
                            _blattDKennung = kennung;
                            // Becomes null when Aufloesen returns null.
                            _blattDBauteil = GebaeudebereichDaten.Aufloesen(_arbeit, kennung)?.Item3;
                        }
                        else
                        {
                            HuelleBauteilOeffnen(kennung);
                        }
                    }
                    break;
            }
        }
    }
}
