/*
 * Immutable result of an import read, holding a success flag, the records read and a progress
 * message. A null record list is stored as an empty array.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using System.Collections.Generic;
using System.Collections.Concurrent;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Photovoltaik
{
    public sealed class ImportLeseErgebnis
    {
        public ImportLeseErgebnis(bool erfolgreich, IReadOnlyList<object> saetze, CecFortschritt meldung)
        {
            Erfolgreich = erfolgreich;
            Saetze = saetze ?? System.Array.Empty<object>();
            Meldung = meldung;
        }
        public bool Erfolgreich { get; }
        public IReadOnlyList<object> Saetze { get; }
        public CecFortschritt Meldung { get; }
    }
}
