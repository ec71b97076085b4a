namespace WindowsFormsApplication1.Zeichnung
{
}
