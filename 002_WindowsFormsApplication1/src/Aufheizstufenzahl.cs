/*
 * Immutable value holding two integer counts alongside four boolean flags, compared by value.
 */
namespace WindowsFormsApplication1
{
    internal readonly record struct Aufheizstufenzahl(
        int N,
        int BedarfN,
        bool Unerreichbar,
        bool UnterStationaer,
        bool Begrenzt,
        bool BemessungBegrenzt);
}
