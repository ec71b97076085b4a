/*
 * Immutable record pairing a KaeltemaschineDaten set with a message string.
 */
namespace EPOS.UI.Dialoge.Erzeuger;

public sealed record KaeltemaschineSkalierErgebnis(KaeltemaschineDaten Satz, string Meldung);
