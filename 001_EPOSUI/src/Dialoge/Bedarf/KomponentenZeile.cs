/*
 * Mutable row model for a component entry; Titel and Namen start empty rather than null, but Frage
 * has no default.
 */
using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed class KomponentenZeile
    {
        public int Kennung { get; set; }

        public string Titel { get; set; } = "";

        public IReadOnlyList<string> Namen { get; set; } = Array.Empty<string>();

        public int SeitenIndex { get; set; }

        public int Anzahl { get; set; }

        public bool An { get; set; }

        public string Frage { get; set; }

        public const int OHNE_SEITE = -1;

        /// <summary>
        /// Only the sentinel -1 means no page; other negative values still count as having a page.
        /// </summary>
        public bool HatSeite => SeitenIndex != OHNE_SEITE;
    }
}
