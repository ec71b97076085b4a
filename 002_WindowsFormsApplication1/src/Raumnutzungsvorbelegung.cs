using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Vorbelegung der Raumnutzung: die Profile des Katalogs (<c>Tab_Raumnutzungsprofil</c>) mit
/// Nummer und Name und die Zuordnungen von Codes zu Profilen (<c>Tab_Raumnutzungszuordnung</c>:
/// Art und Schlüssel → Profil). Aufgelöst wird zu einem <see cref="Planprofil"/>; ein Profil, das
/// der Katalog nicht führt, kommt mit <see cref="Planprofil.NichtImKatalog"/> und ohne Nummer.
/// </summary>
internal sealed class Raumnutzungsvorbelegung
{
    /// <summary>Die Zuordnungsart der Raumtypkennungen der Vorlagen (etwa WOHNEN, SCHULE, BUERO, SONSTIGE).</summary>
    internal const string ART_KENNUNG = "KENNUNG";

    /// <summary>Die Zuordnungsart der Nutzungsklassen.</summary>
    internal const string ART_KLASSE = "NUTZUNGSKLASSE";

    /// <summary>Ein Profil des Katalogs: seine Nummer, die Nummer (DIN oder frei) und sein Name.</summary>
    internal sealed record Katalogprofil(long Id, string? Nummer, string Bezeichner);

    private readonly IReadOnlyList<Katalogprofil> _profile;
    private readonly IReadOnlyDictionary<string, long> _zuordnungen;

    /// <param name="profile">Die Profile des Katalogs.</param>
    /// <param name="zuordnungen">Die Zuordnungen; bei gleichem Code (Art, Schlüssel ohne Rücksicht auf Groß- und Kleinschreibung) gilt die erste.</param>
    internal Raumnutzungsvorbelegung(IEnumerable<Katalogprofil> profile,
        IEnumerable<(string Art, string Schluessel, long IdProfil)> zuordnungen)
    {
        _profile = (profile ?? Enumerable.Empty<Katalogprofil>()).Where(p => p != null).ToList();
        var z = new Dictionary<string, long>(StringComparer.Ordinal);
        foreach (var (art, schluessel, id) in zuordnungen ?? Enumerable.Empty<(string, string, long)>())
            if (Code(art, schluessel) is { } code) z.TryAdd(code, id);
        _zuordnungen = z;
    }

    /// <summary>Die Vorbelegung ohne Katalog und ohne Zuordnungen: nur die DIN-Saat trifft, und nie im Katalog.</summary>
    internal static Raumnutzungsvorbelegung Vorgabe { get; } = new(null, null);

    /// <summary>Ob ein Katalog mit Profilen vorliegt.</summary>
    internal bool MitKatalog => _profile.Count > 0;

    /// <summary>Liest Katalog und Zuordnungen; ohne lesbare Tabellen die <see cref="Vorgabe"/>.</summary>
    internal static Raumnutzungsvorbelegung Lesen()
    {
        if (!RaumnutzungCtrl.Lesbar()) return Vorgabe;
        var profile = new List<Katalogprofil>();
        DataTable t = DataRepository.GetDataTable(
            "SELECT \"ID\", \"Nummer\", \"Bezeichner\" FROM \"Tab_Raumnutzungsprofil\" ORDER BY \"ID\"");
        if (t != null)
            foreach (DataRow r in t.Rows)
                profile.Add(new Katalogprofil(Convert.ToInt64(r[0], CultureInfo.InvariantCulture),
                    StilleDb.Text(r[1]), StilleDb.Text(r[2]) ?? ""));
        var zuordnungen = new RaumnutzungCtrl().Zuordnungen(null)
            .Where(z => z.IdProfil != null)
            .Select(z => (z.Art, z.Schluessel, z.IdProfil.Value));
        return new Raumnutzungsvorbelegung(profile, zuordnungen);
    }

    /// <summary>Das Profil eines Codes der Zuordnungstabelle; <c>null</c> ohne Zuordnung oder wenn ihr Profil nicht im Katalog steht.</summary>
    internal Planprofil? Aufloesen(string art, string? wert) =>
        Code(art, wert) is { } code && _zuordnungen.TryGetValue(code, out long id) ? AusId(id) : null;

    /// <summary>Das Profil einer Nutzungsklasse.</summary>
    internal Planprofil? AusKlasse(string? klasse) => Aufloesen(ART_KLASSE, klasse);

    /// <summary>
    /// Das Profil einer Raumtypkennung: nach der Zuordnung, sonst das Katalogprofil gleichen
    /// Namens; <c>null</c>, wo der Katalog keines dazu kennt.
    /// </summary>
    internal Planprofil? AusKennung(string? kennung)
    {
        if (string.IsNullOrWhiteSpace(kennung)) return null;
        return Aufloesen(ART_KENNUNG, kennung) ?? (NachName(kennung) is { } p ? Katalog(p) : null);
    }

    /// <summary>Das Katalogprofil einer DIN-Nummer; <c>null</c>, wo der Katalog keins mit dieser Nummer führt.</summary>
    internal Planprofil? AusDinKatalog(int din)
    {
        string nr = din.ToString(CultureInfo.InvariantCulture);
        return _profile.FirstOrDefault(p => RaumnutzungNormwerte.Nummernschluessel(p.Nummer) == nr) is { } k ? Katalog(k) : null;
    }

    /// <summary>
    /// Der Treffer einer DIN-Nummer: das Katalogprofil, sonst das Wohnprofil der Projektnummern
    /// 70/71 nach seinem Namen, sonst das Profil der DIN-Saat (nicht im Katalog); <c>null</c>,
    /// wo auch die Saat die Nummer nicht kennt.
    /// </summary>
    internal Planprofil? DinTreffer(int din)
    {
        if (AusDinKatalog(din) is { } katalog) return katalog;
        if (Raumprofilschluessel.Wohnname(Raumprofilschluessel.Din(din)) is { } wohnname && NachName(wohnname) is { } wohnen)
            return Katalog(wohnen);
        return RaumnutzungDinSaat.Zu(din.ToString(CultureInfo.InvariantCulture), null) is { } saat
            ? new Planprofil(null, saat.Bezeichner, NichtImKatalog: true) : null;
    }

    /// <summary>Der Treffer einer DIN-Nummer, sofern eine angegeben ist.</summary>
    internal Planprofil? AusDinNummer(int? din) => din is int n ? DinTreffer(n) : null;

    /// <summary>
    /// Das Katalogprofil mit der nächstgelegenen ganzzahligen Nummer (bei gleichem Abstand die
    /// kleinere); <c>null</c>, wo der Katalog keine ganzzahlige Nummer führt.
    /// </summary>
    internal Planprofil? NaechstesDinProfil(int din)
    {
        Katalogprofil? naechstes = _profile
            .Select(p => (Profil: p, Nummer: Raumprofilschluessel.DinNummer(RaumnutzungNormwerte.Nummernschluessel(p.Nummer))))
            .Where(x => x.Nummer is not null)
            .OrderBy(x => Math.Abs((long)x.Nummer!.Value - din)).ThenBy(x => x.Nummer)
            .Select(x => x.Profil).FirstOrDefault();
        return naechstes is null ? null : Katalog(naechstes);
    }

    /// <summary>
    /// Das Profil zu einem Text: <c>#</c> mit Katalognummer, sonst der Name (ohne Rücksicht auf
    /// Groß- und Kleinschreibung). Was der Katalog nicht führt, kommt mit dem Text als Namen und
    /// nicht im Katalog; ohne Text <c>null</c>.
    /// </summary>
    internal Planprofil? AusText(string? text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        string t = text.Trim();
        if (t.StartsWith(Planprofil.SCHLUESSEL_PRAEFIX, StringComparison.Ordinal)
            && long.TryParse(t.AsSpan(Planprofil.SCHLUESSEL_PRAEFIX.Length), NumberStyles.None, CultureInfo.InvariantCulture, out long id))
            return AusId(id) ?? new Planprofil(null, t, NichtImKatalog: true);
        return NachName(t) is { } p ? Katalog(p) : new Planprofil(null, t, NichtImKatalog: true);
    }

    /// <summary>
    /// Die ganzzahlige DIN-Nummer des Profils zu einem Schlüssel (<c>#</c> mit Katalognummer oder
    /// Name): aus dem Katalog, für einen Namen außerhalb des Katalogs aus der DIN-Saat; sonst <c>null</c>.
    /// </summary>
    internal int? DinNummer(string? schluessel)
    {
        if (string.IsNullOrWhiteSpace(schluessel)) return null;
        string s = schluessel.Trim();
        Katalogprofil? k = s.StartsWith(Planprofil.SCHLUESSEL_PRAEFIX, StringComparison.Ordinal)
            && long.TryParse(s.AsSpan(1), NumberStyles.None, CultureInfo.InvariantCulture, out long id)
                ? _profile.FirstOrDefault(p => p.Id == id)
                : NachName(s);
        string? nummer = k?.Nummer
            ?? RaumnutzungDinSaat.Profile.FirstOrDefault(p => string.Equals(p.Bezeichner?.Trim(), s, StringComparison.OrdinalIgnoreCase))?.Nummer;
        return Raumprofilschluessel.DinNummer(RaumnutzungNormwerte.Nummernschluessel(nummer));
    }

    private Planprofil? AusId(long id) => _profile.FirstOrDefault(p => p.Id == id) is { } k ? Katalog(k) : null;

    private Katalogprofil? NachName(string name) =>
        _profile.FirstOrDefault(p => string.Equals(p.Bezeichner?.Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase));

    private static Planprofil Katalog(Katalogprofil p) => new(p.Id, p.Bezeichner);

    /// <summary>Der Code einer Zuordnung: Art und Schlüssel, der Schlüssel getrimmt und groß; ohne beides <c>null</c>.</summary>
    private static string? Code(string? art, string? schluessel) =>
        string.IsNullOrWhiteSpace(art) || string.IsNullOrWhiteSpace(schluessel) ? null
            : art.Trim() + "\u001F" + schluessel.Trim().ToUpperInvariant();
}
