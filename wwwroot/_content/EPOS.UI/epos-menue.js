// Das aufgeklappte Menü („Weitere“ des Zapfprofils): ein Klick außerhalb schließt es wie Escape.

export function geoeffnet(huelle) {
    if (!huelle || huelle.__eposMenue) return;
    huelle.__eposMenue = true;
    const weg = (e) => {
        if (!huelle.isConnected) { document.removeEventListener('pointerdown', weg, true); return; }
        if (huelle.contains(e.target)) return;
        document.removeEventListener('pointerdown', weg, true);
        huelle.__eposMenue = false;
        // Ist die Liste schon anders zugegangen (Wahl, Escape, Knopf), geht kein Escape mehr an den Dialog.
        if (!huelle.querySelector('[role=menu]')) return;
        // Escape an die Liste: der Dialog schließt sie über seine Tastenbehandlung.
        huelle.dispatchEvent(new KeyboardEvent('keydown', { key: 'Escape', bubbles: true }));
    };
    document.addEventListener('pointerdown', weg, true);
}
