/*
 * Immutable value records that pair zone ids with an air flow or a conductance value.
 */
namespace WindowsFormsApplication1;







/// <summary>
/// As record structs, two instances are equal when every field matches.
/// </summary>
internal readonly record struct Zonenluftstrom(int IdZoneA, int IdZoneB,
        double Volumenstrom_M3h);

internal readonly record struct Nachbarglied(int ZonenId, double UA_WK);

internal readonly record struct Luftkopplung(
        int ZonenId,
        double Leitwert_WK);
