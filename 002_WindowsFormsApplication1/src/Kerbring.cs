using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Ein geschlossener Ring aus Punkten.</summary>
    internal sealed class Kerbring
    {
        /// <summary>Die Punkte des Rings.</summary>
        internal List<double[]> Punkte { get; init; } = new List<double[]>();
        /// <summary>Die Kanten des Rings.</summary>
        internal List<string> Kanten { get; init; } = new List<string>();
        /// <summary>Die Herkunft der Punkte.</summary>
        internal List<int> Herkunft { get; init; } = new List<int>();
    }

    /// <summary>Ein Stück aus einem Außenring und seinen Löchern.</summary>
    internal sealed class Kerbstueck
    {
        /// <summary>
        /// Has no default, so it stays null unless it is set at creation.
        /// </summary>
        internal Kerbring Aussen { get; init; }
        /// <summary>
        /// Starts empty. It is init-only, so the list object is fixed after creation, but its
        /// contents can still change.
        /// </summary>
        internal List<Kerbring> Loecher { get; init; } = new List<Kerbring>();
    }
}
