using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Schlüssel der Raumnutzungsprofile: DIN-Nummern, die Wohnprofile <c>EFH</c>/<c>MFH</c>
/// und deren Auflösung auf die Profile einer <see cref="Raumnutzungsvorbelegung"/>.
/// </summary>
internal static class Raumprofilschluessel {

    /// <summary>
    /// Schlüssel des Wohnprofils Einfamilienhaus.
    /// </summary>
    internal const string WOHNEN_EFH = "EFH";

    /// <summary>
    /// Schlüssel des Wohnprofils Mehrfamilienhaus.
    /// </summary>
    internal const string WOHNEN_MFH = "MFH";

    /// <summary>
    /// Schlüssel für eine allgemeine Wohnnutzung.
    /// </summary>
    internal const string WOHNEN = "W";

    /// <summary>
    /// Nummer, unter der das Mehrfamilienhaus-Profil geführt wird.
    /// </summary>
    internal const int PROJEKTDATEI_MFH = 70;

    /// <summary>
    /// Nummer, unter der das Einfamilienhaus-Profil geführt wird.
    /// </summary>
    internal const int PROJEKTDATEI_EFH = 71;

    /// <summary>
    /// Der Schlüssel zu einer DIN-Nummer; die Nummern 70/71 werden zu <see cref="WOHNEN_MFH"/>/<see cref="WOHNEN_EFH"/>.
    /// </summary>
    internal static string Din(int nummer) => nummer switch {
            PROJEKTDATEI_EFH => WOHNEN_EFH,
            PROJEKTDATEI_MFH => WOHNEN_MFH,
            var    ansonsten => ansonsten.ToString(CultureInfo.InvariantCulture),
    };

    /// <summary>
    /// Die DIN-Nummer eines rein numerischen Schlüssels, sonst <c>null</c>.
    /// </summary>
    internal static int? DinNummer(string? schluessel)
        => int.TryParse(schluessel, NumberStyles.None, CultureInfo.InvariantCulture, out int nummer)
            ? nummer : null;

    /// <summary>
    /// Ob der Schlüssel eines der Wohnprofile <c>EFH</c>/<c>MFH</c> ist.
    /// </summary>
    internal static bool IstWohnen(string? s) => s == WOHNEN_EFH || s == WOHNEN_MFH;

    /// <summary>
    /// Der Profilname zu den Wohnschlüsseln <c>EFH</c> und <c>MFH</c>, sonst <c>null</c>.
    /// </summary>
    internal static string? Wohnname(string? s) => s switch {
        WOHNEN_EFH => "Wohngebäude – Einfamilienhaus",
        WOHNEN_MFH => "Wohngebäude – Mehrfamilienhaus",
        _ => null,
    };

    /// <summary>
    /// Das Profil zu einem Schlüssel: über die DIN-Nummer, über den Wohnnamen oder,
    /// bei einem mit <c>#</c> beginnenden Schlüssel, über dessen Text.
    /// </summary>
    internal static Planprofil? Profil(Raumnutzungsvorbelegung? v, string? schluessel) {
        // From here on v is never null; a missing preset means the default preset.
        v ??= Raumnutzungsvorbelegung.Vorgabe;
        // The generic "W" names no concrete profile, so it yields null until EFH or MFH is chosen.
        if (string.IsNullOrEmpty(schluessel) || schluessel == WOHNEN)
            return null;
        if (DinNummer(schluessel) is { } din)
            return v.AusDinKatalog(din) ?? v.DinTreffer(din);
        if (Wohnname(schluessel) is { } name) {
            Planprofil? profil = v.AusText(name);
            // A profile found by name counts only if it is in the catalogue.
            if (profil is not null && !profil.NichtImKatalog)
                return profil;
            // Without a catalogue the residential keys fall back to the "WOHNEN" identifier.
            if (!v.MitKatalog)
                return v.AusKennung("WOHNEN");
        }
        // Keys starting with '#' resolve by their text, but only to a catalogue profile; every
        // other key yields null.
        return schluessel.StartsWith("#", StringComparison.Ordinal) ? v.AusText(schluessel) is { NichtImKatalog: false } nichtImKat ? nichtImKat : null : null;
    }

    /// <summary>
    /// Der Schlüssel zu einem Profil, die Umkehrung von <see cref="Profil"/>.
    /// </summary>
    internal static string? AusProfil(Raumnutzungsvorbelegung? v, Planprofil? p) {
        // A profile without Id has no key.
        if (p?.Id is null)
            return null;
        v ??= Raumnutzungsvorbelegung.Vorgabe;
        // The preset decides the number, and Din maps 70/71 back to MFH/EFH.
        if (v.DinNummer(p.Schluessel) is { } nr)
            return Din(nr);
        // Names compare trimmed and case-insensitive, so "wohngebäude – einfamilienhaus " still
        // maps to EFH.
        if (string.Equals(p.Name?.Trim(), Wohnname(WOHNEN_EFH), StringComparison.OrdinalIgnoreCase))
            return WOHNEN_EFH;
        if (string.Equals(p.Name?.Trim(), Wohnname(WOHNEN_MFH), StringComparison.OrdinalIgnoreCase))
            return WOHNEN_MFH;
        return p.Schluessel;
    }

    /// <summary>
    /// Der anzuzeigende Name zu einem Schlüssel: der Profilname, der Wohnname,
    /// ein Text zur DIN-Nummer oder der Schlüssel selbst.
    /// </summary>
    internal static string Anzeigename(Raumnutzungsvorbelegung? v, string? schluessel)
        => Profil(v, schluessel) is { Name: { Length: > 0 } } p && p.Id is not null
           ? p.Name
           : Wohnname(schluessel) is { } wn
             ? wn
             : DinNummer(schluessel) is { } nr ? Raumprofilzuordnung.Ressource("RNP_IMP_PROFIL_NUMMER", nr.ToString(CultureInfo.InvariantCulture)) : schluessel ?? "";
}
