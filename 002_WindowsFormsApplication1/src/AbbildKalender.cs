/*
 * Immutable pairing of a conditioning calendar with an optional remark.
 */
namespace WindowsFormsApplication1;

internal sealed record AbbildKalender(
    Konditionierungskalender Kalender,
    string? Bemerkung);
