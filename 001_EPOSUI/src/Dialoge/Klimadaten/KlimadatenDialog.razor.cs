/*
 * Reloads climate data for the regions currently selected in the dialog, using a delegate the host
 * passes in. NachladeHandlung offers the reload action only when that delegate is set.
 * BeiNachladen checks the selection, stores the target regions and opens a confirmation question.
 * NachladefrageBeantwortet acts on the answer: it runs the delegate, reports the result and
 * refreshes the view. BeiNachladen must run before the answer is handled, because the answer
 * handler reads the stored targets with a null-forgiving operator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Klimadaten;

public partial class KlimadatenDialog : ComponentBase, IDisposable
{
    private EventCallback _nachladenWeg;
    private bool _nachladefrageOffen;
    /// <summary>
    /// Holds the report lines from the last reload; null means no report is shown, and
    /// NachladeberichtSchliessen resets it to null.
    /// </summary>
    private IReadOnlyList<string>? _nachladebericht;
    private Ganglinienexport? _csvNaht;
    private double? _breite;
    private double? _laenge;
    private bool _sommerklimaOffen;
    private ElementReference _wurzel;
    private Katalogfilterprofil? _filterprofil;
    private Katalogfilterstand? _filterstand;
    private double? _longitude;
    private double? _latitude;
    private Zeichenmodell? _modellTemperatur;
    private Zeichenmodell? _modellSonnenwinkel;
    private Zeichenmodell? _modellReihen;
    private double? _jahresmittel;
    private double? _tiefstwert;
    private double? _hoechstwert;
    private bool _laeuft;
    private double? _anteil;
    private WarnStufe _meldungStufe = WarnStufe.Hinweis;
    private bool _loeschfrageOffen;
    private Katalogfilterzeile? _fokuszeile;
    private bool _auslieferung;
    private IReadOnlyList<string>? _vergleichskoepfe;
    private IReadOnlyList<Vergleichszeile>? _vergleichszeilen;
    private int _loeschBleiben;
    private bool _importOffen;
    private WarnStufe _importMeldungStufe = WarnStufe.Hinweis;
    private bool _grossOffen;
    private EventCallback _vergleichen;
    private EventCallback _loeschenWeg;
    private EventCallback _exportWeg;
    private string? _exportRegion;
    private EventCallback _schlossHandlung;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;
    private KlimaQuelle _quelle = KlimaQuelle.Pvgis;
    private TrySzenario _szenario = TrySzenario.Unveraendert;
    private KlimaVorschauErgebnis? _vorschau;
    private Zeichenmodell? _vorschaubild;
    private bool _sucht;
    private bool _felderAusSuche;
    private bool _bezeichnungAusSuche;
    private Koordinatenherkunft _koordinatenherkunft = Koordinatenherkunft.Keine;

    private (string Anzeige, double Breite, double Laenge)? _treffer;

    private double? _hoehe;

    private const string KATALOG = "KLIMAREGION";

    private KiMaskenanmeldung _kiMaske;
    private KlimadatenKiSicht _kiSicht = new();

    /// <summary>Nur dann erscheint die Nachladeaktion.</summary>
    [Parameter]
    public Func<IReadOnlyList<string>, Task<KlimaNachladeErgebnis>>? Nachladen { get; set; }

    /// <summary>
    /// Returns null when no delegate is set, so the action does not appear; Aus is tied to _laeuft,
    /// so the action is disabled while any run is in progress.
    /// </summary>
    private Auswahlhandlung? NachladeHandlung() =>
        Nachladen is null
            ? null
            : new Auswahlhandlung(Resource.KLIMA_NACHLADEN_HANDLUNG, _nachladenWeg) { Aus = _laeuft };

    /// <summary>
    /// Das Nachladen: fragt nach und holt bei einem „Ja" die Daten der gewählten Regionen.
    /// </summary>
    private void BeiNachladen()
    {
        // Blocks a second start while a run is in progress.
        if (_laeuft || Nachladen is null)
        {
            return;
        }

        IReadOnlyList<string> ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0)
        {
            Melden(AuswaehlenText, WarnStufe.Hinweis);
            return;
        }

        _nachladeziele = ziele;
        // The question always shows the number of targets and lists their names only for up to
        // five: three targets A, B, C give the count text followed by " (A, B, C)", while six
        // targets give the count alone.
        _nachladefrage = string.Format(CultureInfo.CurrentCulture, Resource.KLIMA_NACHLADEN_FRAGE, ziele.Count)
            + (ziele.Count <= 5 ? " (" + string.Join(", ", ziele) + ")" : "");
        _nachladefrageOffen = true;
    }

    private async Task NachladefrageBeantwortet(bool? antwort)
    {
        // The question closes for every answer; both false and null (a dismissed question) end
        // here without loading.
        _nachladefrageOffen = false;
        if (antwort != true || Nachladen is null)
        {
            return;
        }

        _laeuft = true;
        _status = Resource.KLIMA_NACHLADEN_LAEUFT;
        // Re-renders before the await so the running status and the disabled action are visible
        // during the call.
        StateHasChanged();
        KlimaNachladeErgebnis ergebnis;
        try
        {
            ergebnis = await Nachladen(_nachladeziele!);
        }
        catch (Exception ex)
        {
            // An exception becomes a result that carries its message, so the status and report
            // below are still produced.
            ergebnis = new KlimaNachladeErgebnis { Meldung = ex.Message };
        }
        finally
        {
            // Resets the flag on success and on failure, so the action can be used again.
            _laeuft = false;
        }

        // For example, 2 written out of 3 targets are passed to the format as 2 and 3.
        _status = string.Format(CultureInfo.CurrentCulture, Resource.KLIMA_NACHLADEN_FERTIG,
            ergebnis.Geschrieben, _nachladeziele!.Count);
        _nachladebericht = ergebnis.Bericht();
        // Frischdaten liegen vor — der Blick auf den gewählten Satz folgt ihnen nach.
        if (ergebnis.Geschrieben > 0)
        {
            // Reloads the view only if at least one record was written.
            await AnsichtLaden();
        }
    }

    private void NachladeberichtSchliessen() => _nachladebericht = null;
}
