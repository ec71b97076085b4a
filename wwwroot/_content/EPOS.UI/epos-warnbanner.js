// Die Meldung: ihre Höhe steht in der CSS-Variablen --epos-meldung-hoehe des umgebenden
// Elements, damit es den Platz darunter einteilen kann.

const TOKEN = '--epos-meldung-hoehe';

export function hoeheMelden(wurzel) {
    if (!wurzel || !wurzel.parentElement) return;
    const eltern = wurzel.parentElement;
    const setzen = () => {
        if (!wurzel.isConnected) { eltern.style.removeProperty(TOKEN); b.disconnect(); return; }
        eltern.style.setProperty(TOKEN, Math.round(wurzel.getBoundingClientRect().height) + 'px');
    };
    const b = new ResizeObserver(setzen);
    b.observe(wurzel);
    setzen();
}
