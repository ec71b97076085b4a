// Der Lizenzbanner oben auf der Seite: seine Höhe steht in der CSS-Variablen --epos-banner-oben
// der Seite, damit Kopf und Dialoge darunter beginnen.

const TOKEN = '--epos-banner-oben';
const beobachter = new WeakMap();

function setzen(wirt) {
    document.documentElement.style.setProperty(TOKEN, Math.round(wirt.getBoundingClientRect().height) + 'px');
}

export function anmelden(wirt) {
    if (!wirt || beobachter.has(wirt)) return;
    setzen(wirt);
    const b = new ResizeObserver(() => setzen(wirt));
    b.observe(wirt);
    beobachter.set(wirt, b);
}

export function abmelden(wirt) {
    const b = wirt && beobachter.get(wirt);
    if (b) { b.disconnect(); beobachter.delete(wirt); }
    document.documentElement.style.removeProperty(TOKEN);
}
