/*
 * Bundles the data-source callbacks that Import fetches anew on each use: reading a stand,
 * previewing and resolving selections, searching alternatives, plus an int Offen.
 */
using System;
using System.Collections.Generic;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf
{

    public sealed record AufbauSchnellImportDaten(Func<Aufbaugruppierungsart, AufbauSchnellStand>? Lesen, Func<Aufbaugruppierungsart, IReadOnlyList<AufbauSchnellwahlDaten>, string> Vorschau, Func<Aufbaugruppierungsart, IReadOnlyList<AufbauSchnellwahlDaten>, IReadOnlyDictionary<string, int>> Aufloesen, Func<Aufbaugruppierungsart, string, string, IReadOnlyList<AufbauSchnellalternativeZeile>> Suchen, int Offen);
}
