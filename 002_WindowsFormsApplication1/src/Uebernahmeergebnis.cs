/*
 * Immutable record with positional properties: a success flag, a message, groups, a count,
 * rejected strings and a new Modellpruefergebnis.
 */
namespace WindowsFormsApplication1
{
    public sealed record Uebernahmeergebnis(
        bool Ok,
        string Meldung,
        IReadOnlyList<Pruefgruppe> Gruppen,
        int Uebernommen,
        IReadOnlyList<string> Verworfen,
        bool RuecknahmeMoeglich,
        Modellpruefergebnis Neu);
}
