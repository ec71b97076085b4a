using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Standards;
using WindowsFormsApplication1.Zeichnung;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil dient der Profilübernahme: er liest die Werte des
/// gewählten Nutzungsprofils für Vorschau, Nennwerte, Nutzungstage und Hinweise, nennt die Herkunft der
/// übernommenen Werte und speichert die Konditionierung als neues Profil.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    /// <summary>Die Werte des gewählten Profils über den Weg; null ohne Wahl oder wenn sie nicht zu lesen sind.</summary>
    private KonditionierungDaten? Profildaten() =>
        GewaehltesProfil is long id && Weg.ProfilLesen is { } lesen ? lesen(id) : null;

    /// <summary>Warum das gewählte Profil nicht übernommen werden kann: ohne Profile oder ohne Leseweg; sonst null.</summary>
    public string? Profilsperre(RaumnutzungTexte t) =>
        !MitProfilen || Weg.ProfilLesen == null ? t.GrundOhneTabellen : null;

    /// <summary>Die 168 Stundenwerte des gewählten Profils für die Größe; null, wenn das Profil sie nicht belegt.</summary>
    public double[]? Profilwoche(KonditionierungGroesse g) => Stundenwerte(Profildaten()?.Spalte(g)?.Kalender);

    /// <summary>Das Bild der Profilwoche einer Größe; null ohne Vorschauweg oder Woche.</summary>
    public Zeichenmodell? Profilvorschau(KonditionierungGroesse g) =>
        Weg.WochenVorschau is { } bild && Profilwoche(g) is { } woche ? bild(woche) : null;

    /// <summary>
    /// Die Nennwerte des gewählten Profils als Zeilen „Beschriftung Wert Einheit“: Heiz- und Kühlsollwert am
    /// Tag, Luftwechsel, Personen- und Gerätewärme; Zellen ohne Wert entfallen.
    /// </summary>
    public IReadOnlyList<string> Profilnennwerte(RaumnutzungTexte t)
    {
        var zeilen = new List<string>();
        if (Profildaten() is not { } d)
            return zeilen;
        foreach (var (g, z, label) in new[]
                 {
                     (KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, t.LabelHeizSoll),
                     (KonditionierungGroesse.Kuehlen, KonditionierungZeile.Tag, t.LabelKuehlSoll),
                     (KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert, t.LabelLuft),
                     (KonditionierungGroesse.Personen, KonditionierungZeile.Nennwert, t.LabelPersonenWaerme),
                     (KonditionierungGroesse.Geraete, KonditionierungZeile.Nennwert, t.LabelGeraete),
                 })
        {
            if (d.Spalte(g)?.Zelle(z) is { Aus: false, Wert: double w })
                zeilen.Add(GebaeudeArbeitsstand.Feld(label) + " " + Zahlen.Anzeigetext(w) + " " + KonditionierungMatrix.Einheit(g, z));
        }
        return zeilen;
    }

    /// <summary>
    /// Die Nutzungstage des gewählten Profils als Kürzel der Wochentage: die Tage, an denen die Personenwoche
    /// (ohne sie die des Heizens) eine Stunde über null trägt; leer ohne Woche.
    /// </summary>
    public string Profilnutzungstage()
    {
        var woche = Profilwoche(KonditionierungGroesse.Personen) ?? Profilwoche(KonditionierungGroesse.Heizen);
        if (woche is null)
            return "";
        var namen = Texte.WochentageKurz.Split(';');
        var tage = Enumerable.Range(0, 7)
            .Where(d => woche.Skip(d * 24).Take(24).Any(x => !double.IsNaN(x) && x > 0))
            .Select(d => d < namen.Length ? namen[d] : d.ToString(CultureInfo.InvariantCulture));
        return string.Join(", ", tage);
    }

    /// <summary>
    /// Die Hinweise zum gewählten Profil: ohne Woche in einer seiner Größen, ohne Saison und Ferien in
    /// seinen Kalendern.
    /// </summary>
    public IReadOnlyList<string> Profilhinweise()
    {
        var hinweise = new List<string>();
        if (Profildaten() is not { } d)
            return hinweise;
        var spalten = KonditionierungDaten.Alle.Select(d.Spalte).Where(s => s != null).ToList();
        if (spalten.Count == 0)
            return hinweise;
        if (spalten.Any(s => Stundenwerte(s!.Kalender) is null))
            hinweise.Add(Texte.HinweisJkProfilOhneWoche);
        if (spalten.All(s => s!.Saison.Von is null && s.Kalender.Perioden.All(p => p.Art != KonditionierungPeriodenart.Ferien)))
            hinweise.Add(Texte.HinweisJkProfilOhneSaisonFerien);
        return hinweise;
    }

    /// <summary>
    /// Wie viele Kalender die übernommenen Vorgaben gesetzt haben: die angelegten Größen, deren Zellen aus
    /// ihnen stammen; null ohne übernommene Vorgaben.
    /// </summary>
    public int? HerkunftKalender => Herkunftsstand is { } h
        ? KonditionierungDaten.Alle.Count(g => Angelegt(g) && Zeilen.Any(z => h.Gesetzt.Contains(Anker(Pruefanker(g, z)))))
        : null;

    /// <summary>Die Kategorie des Profils, aus dem die übernommenen Vorgaben stammen; leer ohne.</summary>
    public string HerkunftKategorie => Herkunftsstand is { Name.Length: > 0 } h && MitProfilen
        ? Profile().FirstOrDefault(p => p.Name == h.Name)?.Kategorie ?? ""
        : "";

    /// <summary>Die Herkunftszeile einer Sammelübernahme mit dem gewählten Profil und der Zahl der Ziele; null ohne.</summary>
    public string? Sammelherkunft => Sammel is { } s && Profilwahl is { } p
        ? string.Format(CultureInfo.CurrentCulture, s.Herkunft, p.Anzeige, s.Ziele.Count)
        : null;

    /// <summary>Ob die Konditionierung als neues Profil gespeichert werden kann: der Weg gibt Profile und einen Schreibweg.</summary>
    public bool MitProfilSpeichern => MitProfilen && Weg.ProfilSpeichern != null;

    /// <summary>
    /// Der Vorschlag für den Namen eines neuen Profils: der Ortname, ist er schon vergeben, mit der ersten
    /// freien Zahl in Klammern („Büro (2)“).
    /// </summary>
    public string ProfilnameVorschlag(string ortname)
    {
        string basis = (ortname ?? "").Trim();
        var vergeben = new HashSet<string>(MitProfilen ? Profile().Select(p => p.Name) : Array.Empty<string>(),
            StringComparer.OrdinalIgnoreCase);
        if (!vergeben.Contains(basis))
            return basis;
        for (int n = 2; ; n++)
        {
            string name = basis + " (" + n.ToString(CultureInfo.CurrentCulture) + ")";
            if (!vergeben.Contains(name))
                return name;
        }
    }

    /// <summary>
    /// Speichert die Konditionierung als neues Profil unter dem Namen und wählt es; ihre Werte stammen
    /// danach aus ihm (<see cref="Herkunftsstand"/>). Abgewiesen mit Meldung: ein leerer Name, ohne
    /// Schreibweg, ohne Konditionierung oder wenn der Weg nicht speichert.
    /// </summary>
    public Vorgabenherkunft AlsProfilSpeichern(string name)
    {
        string neu = (name ?? "").Trim();
        var leer = new HashSet<string>(StringComparer.Ordinal);
        if (neu.Length == 0)
            return new Vorgabenherkunft(neu, false, R.KOND_MSG_VORLAGE_NAME_UNGUELTIG, leer);
        if (!MitProfilSpeichern)
            return new Vorgabenherkunft(neu, false, Texte.GrundOhneTabellen, leer);
        if (Daten is not { } d)
            return new Vorgabenherkunft(neu, false, Texte.GrundNichtAngelegt, leer);
        var (id, meldung) = Weg.ProfilSpeichern!(neu, d.Kopie());
        if (id is not long nummer)
            return new Vorgabenherkunft(neu, false, meldung, leer);
        ProfileNeuLaden();
        ProfilWaehlen(nummer);
        var gesetzt = new HashSet<string>(StringComparer.Ordinal);
        foreach (var g in KonditionierungDaten.Alle)
        {
            foreach (var z in Zeilen)
            {
                if (EigeneZelle(g, z))
                    gesetzt.Add(Anker(Pruefanker(g, z)));
            }
        }
        _vonHand.ExceptWith(gesetzt);
        Herkunftsstand = new Vorgabenherkunft(neu, true, null, gesetzt);
        return Herkunftsstand;
    }
}
