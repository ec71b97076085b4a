/*
 * Connects the dialog's state to the AI field interface. KiSicht builds a cached view whose field
 * table reads and marks the parameter fields. KiHaken supplies the refresh, read-only, check and
 * save hooks. KiEigenschaftentafel exposes the buffer properties of the open sheet or the selected
 * project row. Each property edit made through the view adds the row key to _beruehrt, so
 * KiSpeichern and KiPruefen later cover that row.
 */
using EPOS.UI.Dienste;
using EPOS.UI.Dialoge.Simulation;
using KiKern;
using WindowsFormsApplication1;
using Ressource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die KI-Anbindung des Pufferspeicher-Dialogs: die Sicht auf die gewählte Projektzeile,
/// die Maskenhaken und die Tafel der Pufferspeicher-Eigenschaften.
/// </summary>
public partial class PufferspeicherDialog
{
    /// <summary>
    /// Both are created lazily by KiEigenschaftentafel and then reused for the rest of the dialog's
    /// life.
    /// </summary>
    private PufferSpProjektKiSicht? _kiEigenschaftenSicht;
    private PufferEigenschaftenKiTafel? _kiEigenschaften;

    /// <summary>
    /// Yields null while no Eigenschaften are passed in; otherwise it creates or returns the cached
    /// table.
    /// </summary>
    public IKiFeldtafel? KiEigenschaftenTafel => Eigenschaften is not null ? KiEigenschaftentafel() : null;

    private ErzeugerProjektKiSicht KiSicht()
    {
        // The view is built once. Its lambdas read the fields at call time, so it follows later
        // selection changes. Eigenschaften, however, is checked only when the view is first built.
        return _kiSicht ??= new ErzeugerProjektKiSicht
        {
            Zeilenquelle = () => _projektZeile,
            AlleDaten = new AlleDatenTafel
            {
                Felder = () => _parameterOffen ? _felder : null,
                Sperrgrund = () => AlleDatenTafel.Grund(
                    _parameterOffen ? _felder : null,
                    _projektZeile is not null ? ProjektsatzWege?.Speichern is not null : KatalogfelderSpeichern is not null,
                    _katalogZeile?.Geschuetzt ?? false),
                Gesetzt = () => _felderGeaendert = true,
            },
            Eigenschaften = Eigenschaften is null ? null : KiEigenschaftentafel(),
        };
    }

    private KiMaskenhaken KiHaken()
    {
        // A new hooks object is built on each call. Auffrischen queues a re-render without
        // awaiting it.
        return new KiMaskenhaken
        {
            Auffrischen = () => { _ = InvokeAsync(StateHasChanged); },
            Schreibgeschuetzt = () => _projektZeile?.NurLesen ?? false,
            Pruefen = () => KiPruefen() ?? "",
            Speichern = () => Task.FromResult(KiSpeichern()),
        };
    }

    /// <summary>
    /// Property edits come first, but only while no field is changed. For example, with
    /// _felderGeaendert false and _beruehrt holding key 5, BeruehrteUebernehmen(false) commits the
    /// row without opening the sheet, or returns its rejection reason. When fields were changed,
    /// touched property states are not committed here. FelderSpeichern clears _felderGeaendert only
    /// on success, so a flag that is still set means the save failed.
    /// </summary>
    private KiErgebnis KiSpeichern()
    {
        if (!_felderGeaendert && _beruehrt.Count > 0)
        {
            var grund = BeruehrteUebernehmen(false);
            if (grund is not null)
            {
                return KiErgebnis.Abgelehnt(grund);
            }
            return KiErgebnis.Ok(Ressource.PSP_STATUS_AENDERUNGEN_UEBERNOMMEN, null, 1);
        }
        if (!_felderGeaendert)
        {
            return KiErgebnis.Abgelehnt(Ressource.KI_DLG_ALLE_DATEN_UNGEAENDERT.Replace("{0}", TitelText));
        }
        FelderSpeichern();
        if (!_felderGeaendert)
        {
            return KiErgebnis.Ok(_felderErfolg, null, 1);
        }
        return KiErgebnis.Abgelehnt(_meldung.Length > 0
            ? _meldung
            : Ressource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
    }

    /// <summary>
    /// The new-sheet state wins, then the row of the open sheet, then the selected project row.
    /// StandFuer caches the state it builds.
    /// </summary>
    private PufferEigenschaftenStand? KiStand()
    {
        if (_neuStand is not null) return _neuStand;
        var zeile = _blattZeile ?? _projektZeile;
        return zeile is not null ? StandFuer(zeile) : null;
    }

    /// <summary>
    /// Only existing rows are marked; the state of a new sheet is never added to _beruehrt.
    /// </summary>
    private void KiBeruehrt()
    {
        var zeile = _blattZeile ?? _projektZeile;
        if (_neuStand is null && zeile is not null)
        {
            _beruehrt.Add(zeile.Schluessel);
        }
    }

    private PufferEigenschaftenKiTafel KiEigenschaftentafel()
    {
        // When no row is current, the getter falls back to an empty state. Priorities come from
        // KiPrioritaeten, and refreshes go through the property component if it is bound.
        _kiEigenschaftenSicht ??= PufferSpProjektKiSicht.Ueber(
            () => KiStand() ?? new PufferEigenschaftenStand(),
            KiBeruehrt,
            () => _eigenschaftenBaustein?.AnzeigenAktualisieren(),
            KiPrioritaeten);

        // Only a hard check failure yields a reason; a soft one yields null.
        return _kiEigenschaften ??= new PufferEigenschaftenKiTafel
        {
            Stand = KiStand,
            Sicht = () => _kiEigenschaftenSicht,
            NutzungPruefen = () =>
            {
                var stand = KiStand();
                var gaben = Eigenschaften;
                if (stand is null || gaben is null) return null;
                var pruefung = PufferEigenschaften.PruefenFuer(stand, gaben.Dienste, gaben.Texte);
                return pruefung is not null && pruefung.Hart ? pruefung.Grund : null;
            },
        };
    }

    /// <summary>
    /// The choices run from PrioMin to PrioMax, or from 1 to 9 without Eigenschaften. Item1 is the
    /// stored value and Item2 the label.
    /// </summary>
    private IReadOnlyList<KiWahleintrag> KiPrioritaeten()
    {
        return KiMaskenanmeldung.Eintraege(
            PufferEigenschaften.Prioritaetenliste(
                Eigenschaften?.PrioMin ?? 1,
                Eigenschaften?.PrioMax ?? 9,
                Eigenschaften?.Texte.PrioAutomatisch ?? ""),
            e => (object)e.Item1,
            e => e.Item2);
    }

    /// <summary>
    /// Walks the touched rows that have a cached state. It returns the reason of the first row
    /// whose check yields no inputs; touched rows without a cached state are skipped.
    /// </summary>
    private string? KiPruefen()
    {
        if (Eigenschaften is null) return null;
        foreach (var schluessel in _beruehrt)
        {
            if (_staende.TryGetValue(schluessel, out var stand))
            {
                var pruefung = PufferEigenschaften.PruefenFuer(stand, Eigenschaften.Dienste, Eigenschaften.Texte);
                if (pruefung is not null && pruefung.Eingaben is null)
                {
                    return pruefung.Grund;
                }
            }
        }
        return null;
    }
}
