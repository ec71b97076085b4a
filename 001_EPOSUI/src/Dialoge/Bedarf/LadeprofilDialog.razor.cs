/*
 * Holds the state of a Blazor dialog component: nullable selections and number inputs, flags for
 * which panels are open, and references to helper objects.
 */
using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
namespace EPOS.UI.Dialoge.Bedarf;

public partial class LadeprofilDialog : ComponentBase, IDisposable
{
    private LadeProjektquellen? _quellen;
    private LadeVorschau? _vorschau;

    private WarnStufe _meldungStufe;
    private bool _geaendert;

    public const int PHASE_FREI = 3;
    public const int LADEART_FREI = 3;
    /// <summary>
    /// Nullable, so each of these inputs can hold no value at all, which is distinct from zero.
    /// </summary>
    private int? _zeile;
    private int? _phase;
    private double? _fahrleistung;
    private double? _summeEingabe;

    private bool _vorlagenOffen;
    private int? _vorlageId;
    private double? _vorlageLeistung;
    /// <summary>
    /// Starts as an empty array rather than null, so the list can be enumerated before any entries
    /// are assigned.
    /// </summary>
    private IReadOnlyList<LadeVorlage> _vorlagen = Array.Empty<LadeVorlage>();

    private bool _alsVorlageOffen;
    private bool _standVorlageOffen;
    private int? _standVorlageId;
    private SpeichernLeiste? _leiste;

    private KiMaskenanmeldung? _kiMaske;
    private LadeprofilKiSicht? _kiSicht;
    private int? _grenzZeile;
}
