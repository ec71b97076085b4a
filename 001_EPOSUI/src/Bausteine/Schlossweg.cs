using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Der Weg in den Kern, der das Schloss von Katalogsätzen schreibt: setzt (<c>true</c>) oder hebt
/// (<c>false</c>) das Schloss der Zeilen auf und meldet den Ausgang mit Status- oder Fehlertext.
/// </summary>
public sealed record Schlossweg(Func<IReadOnlyList<Katalogfilterzeile>, bool, Schlossausgang> Schreiben);
