/*
 * Exposes the profile dialog to an AI control layer. KiSicht bundles read delegates, write
 * delegates and choice lists. KiZeile, KiWohnungen and KiFerien build row objects for zones,
 * apartments and holidays, and KiHaken supplies refresh and validation. Each write delegate checks
 * its preconditions, such as the current stage, whether the captured zone or row is still present,
 * whether the id is offered, and value ranges. On failure it returns an error text. Otherwise it
 * calls the dialog's normal setter and returns null. Zone and row numbers are 1-based outside and
 * 0-based inside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    /// <summary>Die Sicht der KI auf den Dialog; einmal je Sitzung gebaut.</summary>
    private ZapfprofilKiSicht KiSicht() => _kiSicht ??= new ZapfprofilKiSicht
    {
        StufeLesen = () => (int)_stufe,
        StufeSetzen = KiStufe,
        StufeEintraege = () => KiMaskenanmeldung.Eintraege(Stufen, e => e.Item1, e => e.Item2),
        ZoneLesen = () => _wahl >= 0 && _wahl < _eingabe.Zonen.Count ? (int?)(_wahl + 1) : null,
        ZoneSetzen = KiZoneWaehlen,
        ZoneEintraege = () => KiMaskenanmeldung.Eintraege(Enumerable.Range(0, _eingabe.Zonen.Count), i => i + 1, i => _eingabe.Zonen[i].Name),
        ZonenLesen = () => _eingabe.Zonen.Select(KiZeile).ToList(),
        NutzungsartEintraege = () => KiMaskenanmeldung.Eintraege(Katalogliste, n => n.Id, n => n.Name),
        NiveauEintraege = () => KiMaskenanmeldung.Eintraege(Niveaus, e => e.Item1, e => e.Item2),
        AnsichtLesen = () => Ansicht == null ? null : (int?)(_ansicht >= 0 && _ansicht < _vorschau.Ansichten.Count ? _ansicht : 0),
        AnsichtSetzen = KiAnsicht,
        AnsichtEintraege = () => KiMaskenanmeldung.Eintraege(Ansicht != null ? Ansichtswahl : Array.Empty<(int, string)>(), e => e.Item1, e => e.Item2),
        RechenwegLesen = () => _eingabe.JahresreiheStochastisch ? 1 : 0,
        RechenwegSetzen = KiRechenweg,
        RechenwegEintraege = () => KiMaskenanmeldung.Eintraege(Rechenwege, e => e.Item1, e => e.Item2),
        TyptagewegLesen = () => _eingabe.TyptageAktiv,
        TyptagewegSetzen = KiTyptageweg,
        TyptagzoneLesen = () => _eingabe.TyptageKlimazone,
        TyptagzoneSetzen = KiTyptagzone,
        TyptagzoneEintraege = () => KiMaskenanmeldung.Eintraege(Typtagzonen, e => e.Item1, e => e.Item2),
        TyptagartLesen = () => TyptagartWahl,
        TyptagartSetzen = KiTyptagart,
        TyptagartEintraege = () => KiMaskenanmeldung.Eintraege(Typtagarten, e => e.Item1, e => e.Item2),
        MessreiheLesen = () => VergleichWahlId,
        MessreiheSetzen = KiMessreihe,
        MessreiheEintraege = () => KiMaskenanmeldung.Eintraege(Messreihenwahl, e => e.Item1, e => e.Item2),
        SeedLesen = () => _eingabe.Seed,
        SeedSetzen = KiSeed,
        RealisierungenLesen = () => _eingabe.Realisierungen,
        RealisierungenSetzen = KiRealisierungen,
        AngabeLesen = KiAngabeLesen,
        AngabeSetzen = KiAngabeSetzen,
        AngabeWahl = KiAngabeWahl,
        WohnungenLesen = KiWohnungen,
        FerienLesen = KiFerien,
    };

    /// <summary>
    /// Each row captures its zone object, not an index. Setters go through KiInZone, so a row whose
    /// zone has left _eingabe.Zonen reports ZeileFehlt instead of editing a detached zone. The
    /// annual demand looks up the zone's current position with IndexOf on every read.
    /// </summary>
    private ZapfprofilZoneKiZeile KiZeile(ZapfprofilZoneDaten z) => new ZapfprofilZoneKiZeile(z)
    {
        ZonennameSetzen = w => KiInZone(z, () => ZonennameSetzen(z, w)),
        NutzungsartSetzen = id => KiNutzungsart(z, id),
        BezugsmengeSetzen = w => KiInZone(z, () => ZonenBezugsmengeSetzen(z, w)),
        NiveauSetzen = id => KiInZone(z, () => ZonenNiveauSetzen(z, id)),
        JahresbedarfLesen = () => Zonenwert(_eingabe.Zonen.IndexOf(z)),
    };

    /// <summary>
    /// Auffrischen sends StateHasChanged through InvokeAsync so the rerender runs on the
    /// component's dispatcher. Pruefen passes on only the first element of the OkBefund tuple.
    /// </summary>
    private KiMaskenhaken KiHaken() => new KiMaskenhaken
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => OkBefund().Item1,
    };

    private string KiStufe(int? id)
    {
        // The stage id is forwarded unchecked, and this method always reports success with null.
        StufeWaehlen(id);
        return null;
    }

    private string KiZoneWaehlen(int? nummer)
    {
        // Accepts only 1 through the zone count. With two zones, 3 or null returns ZeileFehlt, and
        // 1 selects index 0.
        if (nummer is not int n || n < 1 || n > _eingabe.Zonen.Count)
            return ZapfprofilKiRegeln.ZeileFehlt;
        ZoneWaehlen(n - 1);
        return null;
    }

    /// <summary>
    /// Shared guard for zone-bound edits: the action runs only while the zone is still in
    /// _eingabe.Zonen.
    /// </summary>
    private string KiInZone(ZapfprofilZoneDaten z, Action weg)
    {
        if (!_eingabe.Zonen.Contains(z))
            return ZapfprofilKiRegeln.ZeileFehlt;
        weg();
        return null;
    }

    private string KiNutzungsart(ZapfprofilZoneDaten z, int? id)
    {
        // A locked usage type is rejected before the zone check. Its own Sperrgrund is returned
        // when non-empty, else a generic text naming the type. A null id or an id that Nutzungsart
        // cannot resolve passes through to the setter.
        if (id is int gewaehlt)
        {
            var art = Nutzungsart(gewaehlt);
            if (art != null && !art.Waehlbar)
                return art.Sperrgrund.Length > 0 ? art.Sperrgrund : ZapfprofilKiRegeln.Gesperrt(art.Name);
        }
        return KiInZone(z, () => ZonenNutzungsartSetzen(z, id));
    }

    private string KiAnsicht(int? id)
    {
        // Without a preview view there is nothing to switch, so VorschauGrund is returned as the
        // refusal text.
        if (Ansicht == null)
            return VorschauGrund;
        AnsichtWaehlen(id);
        return null;
    }

    private string KiRechenweg(int? id)
    {
        // Only the Schnell stage is refused; every other stage may change the calculation method.
        if (_stufe == ZapfprofilStufe.Schnell)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelRechenwegJahresreihe, Texte.StufeExperte);
        RechenwegSetzen(id);
        return null;
    }

    private string KiTyptageweg(bool wert)
    {
        if (_stufe != ZapfprofilStufe.Experte)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelTyptageAktiv, Texte.StufeExperte);
        // Switching type days on also needs TyptageWaehlbar, but switching them off is allowed
        // whenever the stage is Experte.
        if (wert && !TyptageWaehlbar)
            return TyptagSperrtext;
        TyptageAktivSetzen(wert);
        return null;
    }

    private string KiTyptagzone(int? id)
    {
        if (_stufe != ZapfprofilStufe.Experte)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelTyptageZone, Texte.StufeExperte);
        // Null passes and clears the choice. A non-null id must match an Item1 in Typtagzonen.
        if (id is int zone && Typtagzonen.All(e => e.Item1 != zone))
            return ZapfprofilKiRegeln.ZeileFehlt;
        TyptagzoneSetzen(id);
        return null;
    }

    private string KiTyptagart(int? id)
    {
        if (_stufe != ZapfprofilStufe.Experte)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelTyptageGebaeudeart, Texte.StufeExperte);
        // Same rule as the zone: null clears, and a non-null id must be one of the offered
        // building types.
        if (id is int art && Typtagarten.All(e => e.Item1 != art))
            return ZapfprofilKiRegeln.ZeileFehlt;
        TyptagartSetzen(id);
        return null;
    }

    private string KiMessreihe(int? id)
    {
        // Null clears the comparison series. Otherwise the id has to appear in Messreihenwahl.
        if (!AbExperte)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelMessreihe, Texte.StufeExperte);
        if (id is int reihe && Messreihenwahl.All(e => e.Item1 != reihe))
            return ZapfprofilKiRegeln.ZeileFehlt;
        VergleichReiheSetzen(id);
        return null;
    }

    private string KiSeed(int? wert)
    {
        if (_stufe != ZapfprofilStufe.Experte)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelSeed, Texte.StufeExperte);
        // The range check uses a lower bound of 0 and passes null as the upper bound.
        var fehler = ZapfprofilKiRegeln.Bereich(Texte.LabelSeed, wert, 0d, null);
        if (fehler != null)
            return fehler;
        SeedSetzen(wert);
        return null;
    }

    private string KiRealisierungen(int? wert)
    {
        if (_stufe != ZapfprofilStufe.Experte)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelRealisierungen, Texte.StufeExperte);
        // Both bounds come from Daten, so the AI path and the dialog share the same limits.
        var fehler = ZapfprofilKiRegeln.Bereich(Texte.LabelRealisierungen, wert, Daten.RealisierungenMindestens, Daten.RealisierungenHoechstens);
        if (fehler != null)
            return fehler;
        RealisierungenSetzen(wert);
        return null;
    }

    /// <summary>
    /// Built lazily from AngabenSchirm on first use and cached in _kiAngaben, so later reads reuse
    /// the same field table.
    /// </summary>
    private IReadOnlyDictionary<string, KiAngabe> KiAngaben => _kiAngaben ??= AngabenSchirm();

    private object KiAngabeLesen(string feld)
    {
        if (!KiAngaben.TryGetValue(feld, out var angabe))
            return null;
        // Both an unknown field and a zone-bound field with no selected zone return null, the same
        // as an empty value.
        if (angabe.Zone && Gewaehlte == null)
            return null;
        return angabe.Lesen(Gewaehlte);
    }

    private string KiAngabeSetzen(string feld, object wert)
    {
        if (!KiAngaben.TryGetValue(feld, out var angabe))
            return Resource.KI_SIM_KEIN_SCHREIBWEG;
        // Checks run in order: unknown field, stage below the field's minimum (compared by enum
        // order), missing zone, then the Sichtbar lock text. Only when all pass does the field's
        // own Setzen result come back.
        if (_stufe < angabe.Stufe)
            return ZapfprofilKiRegeln.NurMit(angabe.Beschriftung, Texte.StufeExperte);
        if (angabe.Zone && Gewaehlte == null)
            return ZapfprofilKiRegeln.ZeileFehlt;
        var sperre = angabe.Sichtbar?.Invoke();
        if (sperre != null)
            return sperre;
        return angabe.Setzen(Gewaehlte, wert);
    }

    private IReadOnlyList<KiWahleintrag> KiAngabeWahl(string feld)
    {
        // Equipment choices always come from Daten.Ausstattungen, ahead of the dictionary lookup.
        if (feld == "Ausstattung")
            return KiMaskenanmeldung.Eintraege(Daten.Ausstattungen, e => e.Id, e => e.Name);
        if (!KiAngaben.TryGetValue(feld, out var angabe) || angabe.Wahl == null)
            return Array.Empty<KiWahleintrag>();
        return KiMaskenanmeldung.Eintraege(angabe.Wahl(), e => e.Item1, e => e.Item2);
    }

    private IReadOnlyList<ZapfprofilWohnungKiZeile> KiWohnungen()
    {
        var z = Gewaehlte;
        var angaben = z?.Angaben;
        if (angaben == null)
            return Array.Empty<ZapfprofilWohnungKiZeile>();
        // Rows are numbered from 1 and capture both zone and apartment. The count setter uses a
        // minimum of 1 and the room and person setters use 0.
        return angaben.Wohnungen.Select((w, i) => new ZapfprofilWohnungKiZeile(w, i + 1)
        {
            AnzahlSetzen = v => KiWohnung(z, w, Texte.LabelAnzahl, v, 1d, x => x.Anzahl = v),
            RaumzahlSetzen = v => KiWohnung(z, w, Texte.LabelRaumzahl, v, 0d, x => x.Raumzahl = v),
            PersonenSetzen = v => KiWohnung(z, w, Texte.LabelPersonen, v, 0d, x => x.Personen = v),
            AusstattungSetzen = v => KiWohnung(z, w, Texte.LabelAusstattung, null, null, x => x.IdAusstattung = v),
        }).ToList();
    }

    private string KiWohnung(ZapfprofilZoneDaten z, ZapfprofilWohnungDaten w, string feld, double? wert, double? min, Action<ZapfprofilWohnungDaten> weg)
    {
        if (_stufe == ZapfprofilStufe.Schnell)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelWohnungstabelle, Texte.StufeExperte);
        // The zone, its Angaben and the apartment must all still be present, since the row may
        // outlive a list change.
        if (!_eingabe.Zonen.Contains(z) || z.Angaben == null || !z.Angaben.Wohnungen.Contains(w))
            return ZapfprofilKiRegeln.ZeileFehlt;
        var art = Nutzungsart(z.IdNutzungsart);
        // The apartment table applies only to usage types with Wohnen set; an unresolved type is
        // refused the same way.
        if (art == null || !art.Wohnen)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelWohnungstabelle, Format(Texte.KalenderNutzungsart, new object[] { Texte.LabelNutzungsart }));
        var fehler = ZapfprofilKiRegeln.Bereich(feld, wert, min, null);
        if (fehler != null)
            return fehler;
        WohnungSetzen(z, w, weg);
        return null;
    }

    private static string KiZahl(string feld, object wert, double? min, double? max, Action<double?> weg)
    {
        // The as-cast only yields a value for a boxed double. A boxed int gives null here and then
        // goes to the range check as a missing value.
        var zahl = wert as double?;
        var fehler = ZapfprofilKiRegeln.Bereich(feld, zahl, min, max);
        if (fehler != null)
            return fehler;
        weg(zahl);
        return null;
    }

    private static string KiWahl(string feld, object wert, IReadOnlyList<(int, string)> eintraege, bool leer, Action<int?> weg)
    {
        var id = wert as int?;
        // A present id must be among the entries, and a missing id is accepted only when leer is
        // true. With entries 1 and 2, a value of 3, or null with leer false, returns Gesperrt.
        if (id is int gewaehlt ? eintraege.All(e => e.Item1 != gewaehlt) : !leer)
            return ZapfprofilKiRegeln.Gesperrt(feld);
        weg(id);
        return null;
    }

    private IReadOnlyList<ZapfprofilFerienKiZeile> KiFerien()
    {
        var z = Gewaehlte;
        if (z == null)
            return Array.Empty<ZapfprofilFerienKiZeile>();
        var liste = AngabenVon(z).Ferien ?? new List<ZapfprofilFerienDaten>();
        // Produces one row more than there are holidays. With two entries, rows 1 and 2 show them
        // and row 3 is blank, so its setters address index 2. Null entries show as blank data.
        return Enumerable.Range(0, liste.Count + 1).Select(k =>
        {
            var daten = k < liste.Count ? liste[k] ?? new ZapfprofilFerienDaten() : new ZapfprofilFerienDaten();
            return new ZapfprofilFerienKiZeile(daten, k + 1)
            {
                NameSetzen = v => KiFerienteil(z, k, Texte.LabelFerienName,
                    () => FerienSetzen(z, k, f => f.Name = string.IsNullOrWhiteSpace(v) ? null : v.Trim(), false)),
                VonSetzen = v => KiFeriendatum(z, k, Texte.LabelFerienVon, v, (f, t) => f.Von = t),
                BisSetzen = v => KiFeriendatum(z, k, Texte.LabelFerienBis, v, (f, t) => f.Bis = t),
            };
        }).ToList();
    }

    private string KiFeriendatum(ZapfprofilZoneDaten z, int k, string feld, string text, Action<ZapfprofilFerienDaten, int?> weg)
    {
        int? tag = null;
        if (!string.IsNullOrWhiteSpace(text))
        {
            // Blank text clears the day to null. Other text must parse as a common-year date, and
            // this happens before the stage and zone checks, so a parse error wins even in
            // Schnell.
            if (!Gemeinjahrdatumtext.Lesen(text, out var gelesen))
                return FerienFeld(feld, k) + ": " + Texte.MeldungGemeinjahr;
            tag = gelesen;
        }
        return KiFerienteil(z, k, feld, () => FerienSetzen(z, k, f => weg(f, tag), true));
    }

    private string KiFerienteil(ZapfprofilZoneDaten z, int k, string feld, Action weg)
    {
        // Shared guard for holiday edits: refused in Schnell, and the zone must still be in the
        // list.
        if (_stufe == ZapfprofilStufe.Schnell)
            return ZapfprofilKiRegeln.NurMit(FerienFeld(feld, k), Texte.StufeExperte);
        if (!_eingabe.Zonen.Contains(z))
            return ZapfprofilKiRegeln.ZeileFehlt;
        weg();
        return null;
    }
}
