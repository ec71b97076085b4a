/*
 * Holds the global language number; any non-zero value means English.
 */
using System;

namespace WindowsFormsApplication1;

static class Sprache
{
    public static Int32 Nummer = 0;
    public static Boolean Englisch { get => Nummer != 0; }
}
