using System.Collections.Generic;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Was ein Energiebilanzbild zeigen soll: die Größe, Jahres- oder Monatsbild, sortiert (Dauerlinie)
/// oder zeitlich, und die gewählten Reihen.
/// </summary>
/// <param name="Groesse">Der Schlüssel der Größe (etwa DECKUNG oder BEZUG); leer für das Jahresbild ohne Größe.</param>
/// <param name="Jahr">Ob das Jahresbild gezeigt wird (sonst das Monatsbild).</param>
/// <param name="Sortiert">Ob die Werte der Größe nach sortiert werden.</param>
/// <param name="Reihen">Die gewählten Reihen; <c>null</c> für alle.</param>
public sealed record Bildwahl(string Groesse, bool Jahr, bool Sortiert, IReadOnlyList<string>? Reihen);
