namespace WindowsFormsApplication1;

// Die Teilbefunde des Vergleichs einer Warmwasser-Messung gegen den Zapfsatz
// (Messvergleichsergebnis, Messvergleichsergebnis.cs). Sie tragen, was ihre Leser benutzen;
// der Vergleich, der sie füllt, steht im Baum noch nicht.

/// <summary>Der Abgleich der Jahresenergie der Messung gegen die gerechnete Reihe.</summary>
internal sealed record Energieabgleich;

/// <summary>
/// Der Abgleich gegen das Band (Anteile unten und oben, Mindestzahl der Einheiten) mit seiner
/// Ampel; die Gesamtampel des Vergleichs nimmt die schlechtere aus Band und Form.
/// </summary>
internal sealed record Bandabgleich(Vergleichsampel Ampel);

/// <summary>Die Streuung der Stundenspitzen der Messung gegen die synthetischen Spitzen.</summary>
internal sealed record Spitzenstreuung;

/// <summary>Der Abgleich der Gleichzeitigkeit nach der Wurzel der Einheitenzahl.</summary>
internal sealed record WurzelNAbgleich;

/// <summary>Die Abweichung des Tagesgangs eines Tagtyps (Teil des <see cref="Formabgleich"/>).</summary>
internal sealed record Tagesgangabweichung;
