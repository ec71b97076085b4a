/*
 * Carries a chiller's device values as plain data: every property is init-only, so values are set
 * once in an object initializer and cannot be reassigned afterwards. The class itself neither
 * computes nor checks any value.
 */
using System;
using System.Collections.Generic;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using EPOS;

namespace EPOS.UI.Dialoge.Erzeuger {
    #region Klasse KaeltemaschineGeraetwerte

    /// <summary>
    /// Aggregat der Geraete-Parameter einer Kaeltemaschine.
    /// </summary>
    public sealed class KaeltemaschineGeraetwerte {
        /// <summary>
        /// Text properties start as empty strings rather than null, so readers can use them without
        /// a null check when the initializer omits them.
        /// </summary>
        public string Bezeichner { get; init; } = "";
        public string Firma { get; init; } = "";
        public string Typ { get; init; } = "";
        /// <summary>
        /// Numeric values are nullable, so a missing entry stays null instead of reading as zero.
        /// </summary>
        public double? Nennkaelteleistung { get; init; }
        public double? NennEer { get; init; }
        public string Rueckkuehlart { get; init; } = "";
        public double? Mindestteillast { get; init; }
        public string TeillastWeg { get; init; } = "";
        public string Verdichterregelung { get; init; } = "";
        /// <summary>
        /// Defaults to an empty array, so an initializer that omits it yields zero support points
        /// rather than null.
        /// </summary>
        public IReadOnlyList<double> Kaltwasserstuetzstellen { get; init; } = Array.Empty<double>();
        public double? KaltwasserMin { get; init; }
        public bool TeillastGesetzt { get; init; }
        public string Taktverlustfaktor { get; init; } = "";
        public string Kennfeldrand { get; init; } = "";
        public string Rechenweg { get; init; } = "";
        public double? Saisonkennzahl { get; init; }
        public string SaisonkennzahlArt { get; init; } = "";
        public string Geraeteart { get; init; } = "";
        public string Kaeltemittel { get; init; } = "";
        public double? Gwp { get; init; }
        public double? Geraetekosten { get; init; }
        public bool Sorption { get; init; }
        /// <summary>
        /// Unlike the other flags, this starts as true, so an object built without setting it
        /// counts as air-cooled.
        /// </summary>
        public bool Luftgekuehlt { get; init; } = true;
        public bool FreikuehlungWirksam { get; init; }
        public double? FkLeistung { get; init; }
        public double? FkAussen { get; init; }
        public double? FkRuecklauf { get; init; }
        public double? FkNennleistung { get; init; }
    }
    #endregion Klasse KaeltemaschineGeraetwerte
}
