/*
 * Edits the building-envelope components held in the working state `_arbeit` for the catalog
 * dialog. Every change copies a zone and its component, edits the copies, hands the zone back
 * through `_arbeit.ZoneErsetzen`, and then rebuilds the view. Sheets b, c and d are tracked
 * through `_blattB`, `_blattC` and `_blattD` together with their key, selected component and
 * remembered originals. Editor parameter dictionaries come from the `BauteileditorWirt` service,
 * and import mode takes its own path through the plan component. The missing-components path is
 * cached against the read state of its basis.
 */
using EPOS.UI;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections.Frozen;
using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class GebaeudeKatalogDialog : IDisposable
{
    /// <summary>
    /// Behebt Hüllenmängel an den gewählten Bauteilen: entweder wird ein
    /// U-Wert gesetzt oder ein Projekt- bzw. Katalogaufbau (`k` vor der
    /// Kennung) zugeordnet.
    /// </summary>
    private void HuelleBeheben(BehebungAuftrag auftrag)
    {
        // A zone lock stops the whole fix: its message is shown as a hint and no component is
        // touched.
        if (Zonensperre is {} sperre)
        {
            Melden(sperre, WarnStufe.Hinweis);
            return;
        }
        var wahl = auftrag.Wahl;
        AufbauWahl? aufbau = null;
        // The first character of the choice selects the source, and the rest must parse as an
        // invariant integer. For example, "k12" looks up catalog construction 12, while "p12" or
        // any other non-'k' prefix looks up project construction 12. A lone "k" or an unparsable
        // rest leaves `aufbau` null.
        if (wahl is { Length: > 1 }
            && int.TryParse(wahl.AsSpan(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
        {
            aufbau = wahl[0] != 'k'
                ? _projektaufbauten.FirstOrDefault(x => x.Id == id)
                : Zonen?.Katalogaufbauten.FirstOrDefault(x => x.Id == id);
        }
        // Without a U value and without a resolved construction there is nothing to apply, so
        // neither the zones nor the view change.
        if (auftrag.U is null && aufbau is null)
            return;
        // Each zone is copied once and all of its listed indices are edited on that copy, so every
        // zone is replaced in a single step.
        foreach (var (zone, indizes) in HuelleGruppen(auftrag.Kennungen))
        {
            var kopie = zone.Kopie();
            foreach (var i in indizes)
            {
                var bt = kopie.Bauteile[i].Kopie();
                // A given U value takes precedence over a construction and leaves the construction
                // fields as they were.
                if (auftrag.U is {} u)
                    bt.UWert = u;
                else if (aufbau is not null)
                {
                    // Exactly one of the project id and the catalog id is set, according to
                    // `Katalog`. `UWert` is cleared so that the U value now comes from `UAufbau`.
                    bt.IdAufbau = aufbau.Katalog ? null : aufbau.Id;
                    bt.IdAufbauStamm = aufbau.Katalog ? aufbau.Id : null;
                    bt.AufbauText = aufbau.Text;
                    bt.UAufbau = aufbau.UWert;
                    bt.UWert = null;
                }
                kopie.Bauteile[i] = bt;
            }
            _arbeit.ZoneErsetzen(kopie);
        }
        AnsichtBilden();
        StateHasChanged();
    }

    /// <summary>
    /// Das offene Blatt: `"b"` Aufbauschnellzuordnung, `"c"` fehlende
    /// Bauteile, `"d"` Bauteileditor, `null` keines.
    /// </summary>
    public string? OffenesBlatt => _blattB != null ? "b" : _blattC != null ? "c" : _blattD != null ? "d" : null;

    /// <summary>Die Flächenzuordnungen des Dialogstands.</summary>
    public IReadOnlyCollection<Flaechenzuordnung> Flaechenzuordnungen => _flaechenzuordnung.Values;

    /// <summary>
    /// Öffnet den Bauteileditor für Aufbauten und Baustoffe: ohne Kennung am
    /// ersten gespeicherten Bauteil, im Import über den Planbauteil oder die
    /// Baustoffzuordnungen.
    /// </summary>
    private async Task HuelleAufbautenUndBaustoffe(string? kennung)
    {
        // With no key given, the two loops find the first saved component (Id > 0) in zone order,
        // and both loop conditions stop at the first hit.
        var ziel = kennung;
        for (var z = 0; ziel == null && z < _arbeit.Zonen.Count; z++)
            for (var i = 0; ziel == null && i < _arbeit.Zonen[z].Bauteile.Count; i++)
                if (_arbeit.Zonen[z].Bauteile[i].Id > 0)
                    ziel = Gebaeudebereiche.GebaeudebereichDaten.Kennung(z, i);
        // In import mode with no saved target, the editor starts on the building-material tab with
        // the import parameters, or it falls back to the material assignments. In both cases it
        // never reaches `BlattOeffnenAsync`.
        if (ziel == null && ImportPlanweg)
        {
            var importGaben = ImportEditorGaben(kennung, REITER_BAUSTOFF);
            if (importGaben != null)
            {
                _blattD = importGaben;
                // A null key makes `BlattDGeschrieben` ignore writes from this import-opened
                // editor.
                _blattDKennung = null;
            }
            else if (BaustoffzuordnungenGaben != null)
                BeiBaustoffzuordnungen();
            return;
        }
        if (ziel == null)
            return;
        await BlattOeffnenAsync(("d", ziel));
        // After the sheet opens, its parameters are rewritten so the editor starts on the "aufbau"
        // tab.
        if (_blattD is {} gaben)
            _blattD = BauteileditorWirt.MitStartreiter(gaben, "aufbau");
    }

    /// <summary>Der Aufbaurang der Zonen für eine Bauteilkennung; `null` ohne Zonenweg.</summary>
    private Func<string, IReadOnlyList<int>>? HuelleAufbaurang
    {
        get
        {
            var rang = Zonen?.Aufbaurang;
            if (rang == null)
                return null;
            // The lambda reads `_arbeit.Zonen` each time it is called, so zones replaced later are
            // still seen.
            return k => rang(_arbeit.Zonen, k);
        }
    }

    /// <summary>
    /// Die fehlenden Bauteile, nur einmal je Lesestand neu gebildet. Im
    /// Import ist der Planrahmenweg maßgeblich.
    /// </summary>
    private FehlendeBauteileWeg? FehlendWeg()
    {
        // The import path is not cached and is built anew on every call.
        if (ImportFehlendWeg)
            return ImportFehlendeBauteile!();
        // The cached path stays valid only while the same basis reports an unchanged read state.
        if (_fehlendWeg != null && _fehlendBasis != null
            && _fehlendBasis.Lesestand() == _fehlendLesestand)
            return _fehlendWeg;
        var basis = Zonen?.FehlendeBauteile?.Invoke();
        if (basis == null)
        {
            // Clearing the basis ensures the next call asks the zone path again.
            _fehlendBasis = null;
            return _fehlendWeg = null;
        }
        _fehlendBasis = basis;
        _fehlendLesestand = basis.Lesestand();
        _fehlendWeg = new FehlendeBauteileWeg
        {
            Lesen = basis.Lesen,
            Angelegte = _blattCAngelegte,
            // Angelegt und angehängt wird im Arbeitsstand; OK schreibt ihn mit den übrigen Bauteilen.
            Anlegen = ImArbeitsstand,
            Anhaengen = (id, menge) => ImArbeitsstand([new Bauteilvorbelegung(0, "", menge, null, null, "", IdAnhaengen: id)]),
            Zuruecknehmen = () => basis.Zuruecknehmen(),
            KannZuruecknehmen = () => basis.KannZuruecknehmen()
        };
        // Silent creation runs at most once, because the flag is set before the attempt and is
        // never reset here. This holds even when the attempt fails.
        if (!_stillVersucht && StillAnlegenErlaubt)
        {
            _stillVersucht = true;
            // Nur die bei der Stillanlage neu entstandenen Bauteile gelten
            // als automatisch angelegt.
            var vorher = new HashSet<int>(_arbeit.Zonen.SelectMany(z => z.Bauteile).Select(b => b.Id));
            var still = _fehlendWeg.StillAnlegen();
            if (still != null && still.Ok)
            {
                // The ids that were missing before the silent run are the new components, and they
                // are recorded as created automatically. This happens only when the run reports
                // Ok.
                foreach (var b in _arbeit.Zonen.SelectMany(z => z.Bauteile).Where(b => !vorher.Contains(b.Id)))
                    _arbeit.Automatisch.Add(b.Id);
            }
        }
        return _fehlendWeg;
    }

    /// <summary>
    /// Die vom Dialog selbst, in dieser Sitzung, still angelegten Bauteile.
    /// </summary>
    public int StillAngelegt => _fehlendWeg?.StillAngelegt ?? 0;

    private static FlaecheOhneBauteilZeile MitAnnahme(FlaecheOhneBauteilZeile zeile, Annahmeart? annahme)
    {
        // The row is returned unchanged when there is no assumption or no preset. Otherwise only
        // its preset is replaced, using the row's similarity.
        if (annahme is not {} art || zeile.Vorbelegung is not {} vorbelegung)
            return zeile;
        return zeile with { Vorbelegung = FehlendeBauteileCtrl.MitAnnahme(vorbelegung, art, zeile.Aehnlichkeit) };
    }

    /// <summary>
    /// Legt die Vorbelegungen im Arbeitsstand an; das zuletzt angelegte Bauteil wird Ziel der
    /// Flächenzuordnung. Eine Zone, die der Arbeitsstand nicht hat, bricht ab.
    /// </summary>
    private FehlendeBauteileAusgang ImArbeitsstand(IReadOnlyList<Bauteilvorbelegung> liste)
    {
        // Presets are applied in order, and `_blattCZiel` keeps the id of the last one. The first
        // 0 stops with the zone-lock message, and presets applied before it stay in the working
        // state. An empty list succeeds and leaves `_blattCZiel` unchanged.
        foreach (var v in liste)
            if ((_blattCZiel = ArbeitsstandAnlegen(v)) == 0)
                return new(false, WindowsFormsApplication1.MyResource.Resource.FBT_SB_SPERRE_ZONE);
        return new(true, "");
    }

    /// <summary>
    /// Legt eine Vorbelegung im Arbeitsstand an oder hängt ihre Fläche an ein
    /// vorhandenes Bauteil an; liefert die Bauteilkennung oder 0.
    /// </summary>
    private int ArbeitsstandAnlegen(Bauteilvorbelegung v)
    {
        // In append mode no component is created. The preset's area is added to the component with
        // that id, and a missing area counts as 0, so a null area plus 12.5 gives 12.5. The result
        // is 0 when no component has the id.
        if (v.IdAnhaengen is {} idAnhaengen && idAnhaengen != 0)
        {
            for (var z = 0; z < _arbeit.Zonen.Count; z++)
                for (var i = 0; i < _arbeit.Zonen[z].Bauteile.Count; i++)
                    if (_arbeit.Zonen[z].Bauteile[i].Id == idAnhaengen)
                    {
                        BauteilAendern(Gebaeudebereiche.GebaeudebereichDaten.Kennung(z, i),
                            b => b.Flaeche = b.Flaeche.GetValueOrDefault() + v.Flaeche);
                        return idAnhaengen;
                    }
            return 0;
        }
        // A zone id that the working state does not know yields 0, which `ImArbeitsstand` treats
        // as failure.
        if (_arbeit.ZoneMitId(v.IdZone) is not {} zone)
            return 0;
        var kopie = zone.Kopie();
        // Origin "MANUELL" is shown by `BlattDHerkunft` with the manual-origin label.
        var bt = new BauteilDaten { Id = NeueBauteilId(), Herkunft = "MANUELL" };
        Vorbelegen(bt, v);
        // A separating surface whose boundary is another zone, with a neighbour zone set, is
        // assigned "IW".
        if (v.Rang == Lueckenrang.Trennflaeche && bt.Randbedingung == "ZONE" && bt.IdNachbarzone.HasValue)
            bt.TrennflaecheZuordnung = "IW";
        // A model component found anywhere in the working state passes on its construction ids and
        // its U value together with that value's origin. A model id that is not found leaves the
        // preset values in place.
        if (v.IdVorbild is {} idVorbild
            && _arbeit.Zonen.SelectMany(x => x.Bauteile).FirstOrDefault(b => b.Id == idVorbild) is {} vorbild)
        {
            bt.IdAufbau = vorbild.IdAufbau;
            bt.IdAufbauStamm = vorbild.IdAufbauStamm;
            bt.UWert = vorbild.UWert;
            bt.UHerkunft = vorbild.UHerkunft;
        }
        kopie.Bauteile.Add(bt);
        _arbeit.ZoneErsetzen(kopie);
        return bt.Id;
    }

    /// <summary>Der Zähler der fehlenden Bauteile; `null` ohne Weg.</summary>
    public Lueckenzaehler? Lueckenzahl()
    {
        // With no path this returns null. Otherwise it counts the path's current reading.
        var weg = FehlendWeg();
        return weg?.Zaehler(weg.Lesen());
    }

    /// <summary>
    /// Unterzeile des Bauteileditor-Blatts: die verfügbaren Reiter, dazu
    /// Bezeichner, Zone und Herkunft des angewählten Bauteils.
    /// </summary>
    public string BlattDUnterzeile
    {
        get
        {
            // While sheet d is closed the subtitle is empty.
            if (_blattD is not {} weg)
                return "";
            var reiter = new List<string>();
            // The component tab appears only when the parameters contain "Lies". The construction
            // and material tabs are always listed, and the humidity tab is listed only for a
            // non-null "Feuchtewege" entry.
            if (weg.ContainsKey("Lies"))
                reiter.Add(WindowsFormsApplication1.MyResource.Resource.BTE_REITER_BAUTEIL);
            reiter.Add(WindowsFormsApplication1.MyResource.Resource.BTE_REITER_AUFBAU);
            reiter.Add(WindowsFormsApplication1.MyResource.Resource.BTE_REITER_BAUSTOFF);
            if (weg.TryGetValue("Feuchtewege", out var feu) && feu is not null)
                reiter.Add(WindowsFormsApplication1.MyResource.Resource.FEU_REITER);
            var teile = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.GEBG_BLD_D_UNTER,
                string.Join(", ", reiter));
            var angewaehlt = new List<string>();
            if (_blattDBauteil is {} blatt)
            {
                if (!string.IsNullOrWhiteSpace(blatt.Bezeichner))
                    angewaehlt.Add(blatt.Bezeichner.Trim());
                // The zone shown is the first zone whose component list contains the selected
                // component.
                if (_arbeit.Zonen.FirstOrDefault(z => z.Bauteile.Contains(blatt)) is {} zone
                    && zone.Bezeichner is { Length: > 0 } zname)
                    angewaehlt.Add(string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.GEBG_BLD_D_ZONE, zname.Trim()));
                if (BlattDHerkunft(blatt.Herkunft) is { Length: > 0 } herkunft)
                    angewaehlt.Add(herkunft);
            }
            // With details present the result reads like "tabs – name · zone · origin". Without
            // them only the tab line is returned.
            return angewaehlt.Count != 0
                ? $"{teile} – {string.Join(" · ", angewaehlt)}"
                : teile;
        }
    }

    /// <summary>
    /// Exact origin values are matched first. Null or empty yields no label. Any other value
    /// containing PROJEKTDATEI or SQPROJ, in any case, gets the project-file label, and everything
    /// else counts as manual.
    /// </summary>
    private static string BlattDHerkunft(string? herkunft) => herkunft switch
    {
        "IFC" => WindowsFormsApplication1.MyResource.Resource.GEBG_BLD_D_HERKUNFT_IFC,
        "GBXML" => WindowsFormsApplication1.MyResource.Resource.GEBG_BLD_D_HERKUNFT_GBXML,
        "KATALOG" => WindowsFormsApplication1.MyResource.Resource.GEBG_BLD_D_HERKUNFT_KATALOG,
        "VORGABE" => WindowsFormsApplication1.MyResource.Resource.GEBG_BLD_D_HERKUNFT_VORGABE,
         null or "" => "",
        _ when herkunft.Contains("PROJEKTDATEI", StringComparison.OrdinalIgnoreCase)
            || herkunft.Contains("SQPROJ", StringComparison.OrdinalIgnoreCase)
            => WindowsFormsApplication1.MyResource.Resource.GEBG_BLD_D_HERKUNFT_SQPROJ,
        _ => WindowsFormsApplication1.MyResource.Resource.GEBG_BLD_D_HERKUNFT_MANUELL
    };

    /// <summary>
    /// Der Baustoffnamen-Abgleich als Zusatz im Baustoffreiter des Editors.
    /// </summary>
    private RenderFragment NamensabgleichImEditor => b =>
    {
        // The sequence numbers stay fixed so the render tree can be diffed between renders.
        b.OpenComponent<BaustoffNamensabgleich>(0);
        b.AddAttribute(1, nameof(BaustoffNamensabgleich.Gaben), BaustoffzuordnungenGaben);
        b.AddAttribute(2, nameof(BaustoffNamensabgleich.Fertig),
            EventCallback.Factory.Create<int?>(this, BaustoffzuordnungenFertig));
        b.CloseComponent();
    };

    /// <summary>
    /// Closing sheets b and c also drops the remembered originals, so an emptied catalog choice can
    /// no longer restore them afterwards. Sheet d stays as it is.
    /// </summary>
    private void BlattFertig()
    {
        _blattB = null;
        _blattC = null;
        _blattBAlt.Clear();
        AnsichtBilden();
        StateHasChanged();
    }

    /// <summary>
    /// Öffnet den Bauteileditor für ein vorhandenes Bauteil: die
    /// Bauteilkennung findet die Zeile, deren Entwurfsgaben der Editor
    /// bekommt.
    /// </summary>
    private bool BlattBBauteileditor(int idBauteil)
    {
        // The key is built from the zone and index of the component with that id. A missing id or
        // missing draft parameters return false and leave the sheets untouched.
        string? kennung = null;
        for (var z = 0; z < _arbeit.Zonen.Count && kennung == null; z++)
        {
            var i = _arbeit.Zonen[z].Bauteile.FindIndex(b => b.Id == idBauteil);
            if (i >= 0)
                kennung = Gebaeudebereiche.GebaeudebereichDaten.Kennung(z, i);
        }
        if (kennung is not {} k)
            return false;
        if (BlattDEntwurfsgaben(k) is not {} g)
            return false;
        // Changing from sheet b to the editor closes b and discards its remembered originals.
        _blattB = null;
        _blattBAlt.Clear();
        _blattD = g;
        _blattDKennung = k;
        _blattDBauteil = Gebaeudebereiche.GebaeudebereichDaten.Aufloesen(_arbeit, k)?.Bauteil;
        StateHasChanged();
        return true;
    }

    /// <summary>
    /// Jede Eintragung im Blatt führt die Flächen nach und bildet die
    /// Ansicht neu.
    /// </summary>
    private void BlattGeaendert()
    {
        FlaechenNachfuehren();
        AnsichtBilden();
        BereichGeaendert();
    }

    private void BlattDFertig(bool geschrieben)
    {
        // All sheet-d state is cleared the same way, whether or not anything was written.
        _blattDEntwurf = null;
        _blattD = null;
        _blattDKennung = null;
        _blattDBauteil = null;
        AnsichtBilden();
        StateHasChanged();
    }

    /// <summary>
    /// Jedes Schreiben im Bauteileditor gibt U-Wert, Aufbau und Fläche an
    /// die Zeile zurück; der Editor bleibt offen.
    /// </summary>
    private void BlattDGeschrieben(BauteileditorDaten d)
    {
        // Writes are ignored while a draft is open, or when the editor has no row key, as happens
        // when it was opened from import.
        if (_blattDEntwurf is not null || _blattDKennung is not {} k)
            return;
        // Text and U value are taken only from a matching project entry. Catalog entries are
        // excluded.
        var wahl = d.Bauteil.IdAufbau is {} id
            ? d.Aufbauwahl.FirstOrDefault(w => w.Id == id && !w.Katalog)
            : null;
        BauteilAendern(k, b =>
        {
            b.UWert = d.Bauteil.UWert;
            b.IdAufbau = d.Bauteil.IdAufbau;
            // A project id clears the catalog id. Without a project id the catalog id is kept,
            // while text and `UAufbau` are cleared. A project id missing from the list keeps the
            // old text and U value.
            if (d.Bauteil.IdAufbau is not null)
                b.IdAufbauStamm = null;
            b.AufbauText = wahl?.Text ?? (d.Bauteil.IdAufbau is not null ? b.AufbauText : null);
            b.UAufbau = wahl?.UWert ?? (d.Bauteil.IdAufbau is not null ? b.UAufbau : null);
            b.Flaeche = d.Bauteil.Flaeche;
        });
        // `BauteilAendern` put a new copy in place, so the selected component is resolved again
        // for the subtitle.
        _blattDBauteil = Gebaeudebereiche.GebaeudebereichDaten.Aufloesen(_arbeit, k)?.Bauteil;
        AnsichtBilden();
    }

    private void BauteilAendern(string kennung, Action<BauteilDaten> aendern)
    {
        // The key has the form "zone:index" in invariant integers, so "1:3" means zone 1,
        // component 3. A malformed or out-of-range key is silently ignored.
        var v = kennung.Split(':');
        if (v.Length != 2
            || !int.TryParse(v[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out var z)
            || !int.TryParse(v[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)
            || z < 0 || z >= _arbeit.Zonen.Count || i < 0 || i >= _arbeit.Zonen[z].Bauteile.Count)
            return;
        // The zone and the component are both copied before `aendern` runs, and the working state
        // sees the change only through `ZoneErsetzen`.
        var zone = _arbeit.Zonen[z].Kopie();
        var bt = zone.Bauteile[i].Kopie();
        aendern(bt);
        zone.Bauteile[i] = bt;
        _arbeit.ZoneErsetzen(zone);
    }

    /// <summary>
    /// Der Katalogaufbau der Zeile; `null` ohne Zeile.
    /// </summary>
    private int? Katalogaufbauwahl(string kennung)
    {
        var geloest = Gebaeudebereiche.GebaeudebereichDaten.Aufloesen(_arbeit, kennung);
        return geloest?.Bauteil.IdAufbauStamm;
    }

    /// <summary>
    /// Verteilt die Katalogaufbauwahl auf die Zeilen; ohne Wahl kehrt der
    /// zuvor gemerkte Aufbau der Zeile zurück.
    /// </summary>
    private void KatalogaufbauSetzen(IReadOnlyDictionary<string, int?> wahl)
    {
        foreach (var (kennung, idStamm) in wahl)
        {
            if (Gebaeudebereiche.GebaeudebereichDaten.Aufloesen(_arbeit, kennung) is not {} geloest)
                continue;
            // `TryAdd` keeps the first state remembered for a row, so repeated choices still
            // restore the state from before the first one.
            _blattBAlt.TryAdd(kennung, geloest.Bauteil.Kopie());
            // A catalog id that does not appear among the catalog constructions matches neither
            // branch, and the row stays unchanged.
            if (idStamm is {} id && Zonen?.Katalogaufbauten.FirstOrDefault(w => w.Id == id) is {} wahlZeile)
                BauteilAendern(kennung, b =>
                {
                    b.IdAufbau = null;
                    b.IdAufbauStamm = wahlZeile.Id;
                    b.AufbauText = wahlZeile.Text;
                    b.UAufbau = wahlZeile.UWert;
                    b.UWert = null;
                });
            else if (idStamm is null && _blattBAlt.TryGetValue(kennung, out var alt))
                BauteilAendern(kennung, b =>
                {
                    b.IdAufbau = alt.IdAufbau;
                    b.IdAufbauStamm = alt.IdAufbauStamm;
                    b.AufbauText = alt.AufbauText;
                    b.UAufbau = alt.UAufbau;
                    b.UWert = alt.UWert;
                });
        }
    }

    /// <summary>
    /// Der Vorschlagsaufbau zu einem Projektaufbau: gesperrt, mit dem
    /// Schlosstext und der Verwendung im Arbeitsstand.
    /// </summary>
    private AufbaureiterDaten? Vorschlagsaufbau(BauteileditorWirt wirt, int idAufbau)
    {
        // This returns null without a lookup, without a non-catalog project construction of that
        // id, or when the lookup yields nothing.
        if (Zonen?.Aufbau is not {} nachschlag
            || _projektaufbauten.FirstOrDefault(w => w.Id == idAufbau && !w.Katalog) is not {} wahl
            || nachschlag(wahl) is not {} aufbau)
            return null;
        var verwendung = Gebaeudebereiche.GebaeudebereichDaten.Verwendung(_arbeit, idAufbau);
        AufbaureiterDaten? entwurf = null;
        // A failing derivation is reported as a warning, and the result is then built directly
        // from the lookup data.
        if (wirt.Vorschlagsherleitung is {} leiten)
        {
            try { entwurf = leiten(aufbau.Aufbau); }
            catch (Exception ausnahme) when (ausnahme is not OutOfMemoryException)
            {
                Melden(ausnahme.Message, WarnStufe.Warnung);
            }
        }
        // Both results are locked, non-catalog, with the same lock text, and they carry the
        // construction's use in the working state.
        return entwurf != null
            ? entwurf with { Aufbau = aufbau.Aufbau, Katalog = false, Gesperrt = true,
                Schlosstext = WindowsFormsApplication1.MyResource.Resource.GEBG_BTE_VORSCHLAG_SCHLOSS, Verwendung = verwendung }
            : new AufbaureiterDaten(aufbau.Aufbau, false, true,
                WindowsFormsApplication1.MyResource.Resource.GEBG_BTE_VORSCHLAG_SCHLOSS,
                [],
                aufbau.Schichtbild,
                aufbau.Kennwerte.U_WM2K,
                "", "", "", "", "",
                aufbau.Kennwerte.Kapazitaet_KJM2K, null, "",
                verwendung, null);
    }

    /// <summary>
    /// Gaben des Bauteileditors für eine Zeile. Im Import gilt für neue
    /// Bauteile der Planbauteil; sonst kommt zuerst der Entwurf, dann der
    /// gewählte Aufbau oder das gespeicherte Bauteil.
    /// </summary>
    private IReadOnlyDictionary<string, object>? EditorGaben(string kennung)
    {
        if (Gebaeudebereiche.GebaeudebereichDaten.Aufloesen(_arbeit, kennung) is not {} geloest)
            return null;
        var (zone, i, bt) = geloest;
        // An unsaved component (Id <= 0) in import mode is edited through the plan component,
        // starting on the construction tab.
        if (bt.Id <= 0 && ImportPlanweg)
            return ImportEditorGaben(kennung, "aufbau");
        if (!ImportPlanweg && BlattDEntwurfsgaben(kennung) is {} gaben)
            return gaben;
        if (bt.Id <= 0)
            // Ein gewählter Aufbau ohne gespeichertes Bauteil.
            return (Dienstanbieter.GetService(typeof(BauteileditorWirt)) as BauteileditorWirt)?.Arbeitsstand(bt.IdAufbauStamm);
        // A saved component is read by its id, and any failure other than running out of memory
        // becomes a warning with a null result.
        if ((Dienstanbieter.GetService(typeof(BauteileditorWirt)) as BauteileditorWirt) is not { Bauteil: {} lesen })
            return null;
        try { return lesen(bt.Id); }
        catch (Exception ausnahme) when (ausnahme is not OutOfMemoryException)
        {
            Melden(ausnahme.Message, WarnStufe.Warnung);
            return null;
        }
    }

    private IReadOnlyDictionary<string, object>? ImportEditorGaben(string? kennung, string startreiter)
    {
        // This runs only in import mode and only with the editor service registered.
        if (!ImportPlanweg
            || Dienstanbieter.GetService(typeof(BauteileditorWirt)) is not BauteileditorWirt wirt)
            return null;
        // A key that resolves chooses its own component. Otherwise the first component with a
        // negative project id or a positive catalog id is used.
        var bt = (kennung != null
            ? Gebaeudebereiche.GebaeudebereichDaten.Aufloesen(_arbeit, kennung)?.Bauteil
            : null)
            ?? _arbeit.Zonen.SelectMany(z => z.Bauteile)
                .FirstOrDefault(b => b.IdAufbau is < 0 || b.IdAufbauStamm is > 0);
        if (bt is null)
            return null;
        _blattDBauteil = bt;
        IReadOnlyDictionary<string, object>? gaben;
        // A negative project id goes through the proposal construction. Any other component starts
        // from its catalog id.
        if (bt.IdAufbau is < 0 and var idAufbau
            && Vorschlagsaufbau(wirt, idAufbau) is {} vorschlag)
            gaben = wirt.Arbeitsstand(vorschlag, startreiter);
        else
            gaben = wirt.Arbeitsstand(bt.IdAufbauStamm) is {} stand
                ? BauteileditorWirt.MitStartreiter(stand, startreiter)
                : null;
        // When material assignments exist, the parameters are copied into a new dictionary that
        // adds the name-matching fragment, and the original dictionary stays untouched.
        return gaben is null || BaustoffzuordnungenGaben is null
            ? gaben
            : new Dictionary<string, object>(gaben) { ["BaustoffreiterZusatz"] = NamensabgleichImEditor };
    }
}
