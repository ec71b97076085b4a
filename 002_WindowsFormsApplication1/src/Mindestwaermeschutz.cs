/*
 * Immutable records carry the outcome of a check. Each Mindestwaermeschutzzeile pairs a rule with
 * its state, an optional value and limit, and message texts. A Mindestwaermeschutzergebnis gathers
 * these rows with an overall Urteil, flags and optional numeric results. Callers look up a row by
 * rule through Zeile.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    public sealed record Mindestwaermeschutzzeile(Mindestwaermeschutzregel Regel, string Fundstelle, Mindestwaermeschutzstand Stand, double? Wert, double? Grenze, string Meldung = "", string Zusatz = "");

    public sealed record Mindestwaermeschutzergebnis
    {
        public required Mindestwaermeschutzstand Urteil { get; init; }
        public bool UeberAlternative { get; init; }
        public string Meldung { get; init; } = "";
        public Mindestwaermeschutzklasse Klasse { get; init; }
        public bool Transparent { get; init; }
        public bool Inhomogen { get; init; }
        public required IReadOnlyList<Mindestwaermeschutzzeile> Zeilen { get; init; } = Array.Empty<Mindestwaermeschutzzeile>();
        public IReadOnlyList<string> Hinweise { get; init; } = Array.Empty<string>();
        public double? R_M2KW { get; init; }
        public double? RMin_M2KW { get; init; }
        public double? FRsi { get; init; }
        public Mindestwaermeschutzstand FRsiStand { get; init; }
        public bool NiedrigBeheizt { get; init; }
        public double? RaumsollwertC { get; init; }

        /// <summary>
        /// Returns the first row whose Regel equals r, so later rows with a duplicate rule are
        /// ignored. Returns null when no row matches or Zeilen is empty.
        /// </summary>
        public Mindestwaermeschutzzeile? Zeile(Mindestwaermeschutzregel r) => Zeilen.FirstOrDefault(z => z.Regel == r);
    }
}
