/*
 * Bundles a generator model, a buffer model and a mutable target string, and reports whether the
 * target selects the cooling buffer.
 */
using System;

namespace WindowsFormsApplication1
{
    public sealed class AssistentPufferwahl
    {
        public AssistentPufferwahl(WErzeugerModel erzeuger, WErzeugerModel puffer, string ziel)
        {
            Erzeuger = erzeuger;
            Puffer = puffer;
            // A null target is stored as empty.
            Ziel = ziel ?? "";
        }

        public WErzeugerModel Erzeuger { get; }
        public WErzeugerModel Puffer { get; }
        public string Ziel { get; set; }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so "pufferkaelte" yields false.
        /// </summary>
        public bool IstKaelte => string.Equals(Ziel, "PufferKaelte", StringComparison.Ordinal);
    }
}
