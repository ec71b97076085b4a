/*
 * Defines the integer indices 0 to 3 for heating, hot water, process heat and cooling, and groups
 * them into heat and cold channels. It converts between text and index and parses a scarcity order
 * from a specification text. `ANZAHL` sizes arrays indexed by these constants, such as the
 * per-channel arrays in `Kanalsatz`.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace WindowsFormsApplication1
{
    public static class Kanal
    {
        public const int HEIZUNG = 0;

        public const int BRAUCHWASSER = 1;

        public const int PROZESS = 2;

        public const int KUEHLUNG = 3;

        public const int ANZAHL = 4;

        /// <summary>
        /// Heat channels in the order heating, hot water, process heat. `IstWaerme` tests
        /// membership in this group.
        /// </summary>
        public static readonly ImmutableArray<int> KANAELE_WAERME = ImmutableArray.Create(HEIZUNG, BRAUCHWASSER, PROZESS);

        public static readonly ImmutableArray<int> KANAELE_KAELTE = ImmutableArray.Create(KUEHLUNG);

        /// <summary>
        /// Any value outside the group, such as -1 or 7, yields false.
        /// </summary>
        public static bool IstWaerme(int kanal)
        {
            return KANAELE_WAERME.IndexOf(kanal) >= 0;
        }

        public static bool IstKaelte(int kanal)
        {
            return KANAELE_KAELTE.IndexOf(kanal) >= 0;
        }

        /// <summary>
        /// Parses display names, case-insensitively after trimming. Empty or unknown text yields
        /// `HEIZUNG` instead of an error.
        /// </summary>
        public static int AusText(string kanal)
        {
            if (string.IsNullOrWhiteSpace(kanal))
            {
                return HEIZUNG;
            }
            string name = kanal.Trim();
            if (string.Equals(name, "Brauchwasser", StringComparison.OrdinalIgnoreCase))
            {
                return BRAUCHWASSER;
            }
            if (string.Equals(name, "Prozesswaerme", StringComparison.OrdinalIgnoreCase))
            {
                return PROZESS;
            }
            if (string.Equals(name, "Kuehlung", StringComparison.OrdinalIgnoreCase))
            {
                return KUEHLUNG;
            }
            return HEIZUNG;
        }

        /// <summary>
        /// Inverse of `AusText`. Any unknown number yields "Heizung".
        /// </summary>
        public static string Name(int kanal)
        {
            switch (kanal)
            {
                case BRAUCHWASSER:
                    return "Brauchwasser";
                case PROZESS:
                    return "Prozesswaerme";
                case KUEHLUNG:
                    return "Kuehlung";
                default:
                    return "Heizung";
            }
        }

        /// <summary>
        /// Default scarcity order. `KnappheitVorgabe` returns a copy, so callers can change their
        /// array without touching this default.
        /// </summary>
        private static readonly int[] KNAPPHEIT_STANDARD = new int[] { BRAUCHWASSER, PROZESS, HEIZUNG, KUEHLUNG };

        public static int[] KnappheitVorgabe()
        {
            return (int[])KNAPPHEIT_STANDARD.Clone();
        }

        /// <summary>
        /// Splits the text at ';' or ','. Each token must be one of the four keys, with no repeats,
        /// and all three heat channels must appear. Otherwise a warning is logged and the default
        /// order is returned. The result lists the heat channels in the given order, followed by
        /// cooling at the end wherever it was written. For example,
        /// "KUEHLUNG,heizung,prozess,brauchwasser" gives [0,2,1,3].
        /// </summary>
        public static int[] KnappheitsReihenfolge(string spec)
        {
            if (string.IsNullOrWhiteSpace(spec))
            {
                return KnappheitVorgabe();
            }
            string[] glieder = spec.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<int> waerme = new List<int>(ANZAHL);
            bool[] gesehen = new bool[ANZAHL];
            // More than `ANZAHL` tokens is rejected up front. Since `kanal` is then always 0 to 3,
            // it is a valid index into `gesehen`.
            bool ok = glieder.Length > 0 && glieder.Length <= ANZAHL;
            for (int i = 0; ok && i < glieder.Length; i++)
            {
                int kanal = AusSchluessel(glieder[i]);
                if (kanal < 0 || gesehen[kanal])
                {
                    ok = false;
                    break;
                }
                gesehen[kanal] = true;
                if (IstWaerme(kanal))
                {
                    waerme.Add(kanal);
                }
            }
            // Cooling is optional in the text, but a missing heat channel makes the specification
            // invalid.
            if (ok && waerme.Count != KANAELE_WAERME.Length)
            {
                ok = false;
            }
            if (!ok)
            {
                SimulationProtokoll.Aktuell.WarnungEinmal("knappheitsreihenfolge-ungueltig",
                    string.Format(MyResource.Resource.SIMENG_KNAPPHEIT_UNGUELTIG, spec.Trim(),
                        "BRAUCHWASSER", "PROZESS", "HEIZUNG", Name(BRAUCHWASSER), Name(PROZESS), Name(HEIZUNG),
                        "KUEHLUNG", Name(KUEHLUNG)));
                return KnappheitVorgabe();
            }
            // `erg` always has `ANZAHL` slots, filled by the three heat channels and then the
            // single cold channel.
            int[] erg = new int[ANZAHL];
            int n = 0;
            foreach (int k in waerme)
            {
                erg[n++] = k;
            }
            foreach (int k in KANAELE_KAELTE)
            {
                erg[n++] = k;
            }
            return erg;
        }

        /// <summary>
        /// Accepts the upper-case keys, which differ from the display names (PROZESS rather than
        /// Prozesswaerme). Returns -1 for blank or unknown tokens.
        /// </summary>
        private static int AusSchluessel(string schluessel)
        {
            if (string.IsNullOrWhiteSpace(schluessel))
            {
                return -1;
            }
            string s = schluessel.Trim();
            if (string.Equals(s, "BRAUCHWASSER", StringComparison.OrdinalIgnoreCase))
            {
                return BRAUCHWASSER;
            }
            if (string.Equals(s, "PROZESS", StringComparison.OrdinalIgnoreCase))
            {
                return PROZESS;
            }
            if (string.Equals(s, "HEIZUNG", StringComparison.OrdinalIgnoreCase))
            {
                return HEIZUNG;
            }
            if (string.Equals(s, "KUEHLUNG", StringComparison.OrdinalIgnoreCase))
            {
                return KUEHLUNG;
            }
            return -1;
        }
    }
}
