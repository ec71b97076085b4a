/*
 * Bundles the callbacks a heat pump dialog uses: reading and saving master data are required,
 * while images, the cooling check, R744 data and reading or matching characteristic curves are
 * optional and default to null.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Standards;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

public sealed record WaermepumpeStammgaben(
    Func<int, WaermepumpeStammDaten?> Satz,
    Func<WaermepumpeStammDaten, KatalogSpeicherErgebnis> Speichern,
    Func<int, bool, KennlinienBilder>? Bilder = null,
    Func<int, bool>? HatKuehlung = null,
    WaermepumpeR744Gaben? R744 = null,
    Func<int, bool, IReadOnlyList<KennlinienZeile>>? Kennlinien = null,
    Func<int, bool, IReadOnlyList<KennlinienZeile>, bool>? KennlinienAbgleichen = null);
