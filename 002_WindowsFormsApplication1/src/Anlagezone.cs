/*
 * Bundles a zone model with its usage label as one immutable value.
 */
namespace WindowsFormsApplication1;

public sealed record Anlagezone(ZoneModel Zone, string Nutzung);
