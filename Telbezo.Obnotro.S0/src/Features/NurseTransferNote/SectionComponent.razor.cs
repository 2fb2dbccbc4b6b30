/*
 * A Blazor editor for a Section record with two-way binding. Each private helper property exposes
 * one Section text field to the markup. Reads fall back to an empty string, and writes replace
 * Section with a modified copy that is then sent to the parent through SectionChanged.
 */
using Microsoft.AspNetCore.Components;
using Telbezo.Obnotro.Cda.Model;

namespace Telbezo.Obnotro.S0.Features.NurseTransferNote;

public partial class SectionComponent : ComponentBase
{
    /// <summary>
    /// Section is always replaced through a `with` copy and never mutated in place. The parent's
    /// instance therefore keeps its old values until the parent accepts the copy raised through
    /// SectionChanged.
    /// </summary>
    [Parameter, EditorRequired]
    public Section Section { get; set; } = null!;

    [Parameter]
    public EventCallback<Section> SectionChanged { get; set; }

    #region Helpers (to make the markup more readable)

    private string Risiken
    {
        // The null-conditional lets the markup render blank inputs while Section is still null.
        // The setter has no such guard, so writing while Section is null throws.
        get => Section?.Risiken ?? string.Empty;
        // The assignment runs before the callback, so this component shows the edit at once and
        // the parent gets the same instance. For example, setting Risiken to "Sturzgefahr" yields
        // a copy in which only Risiken differs.
        set => SectionChanged.InvokeAsync(Section = Section with { Risiken = value });
    } // Risiken

    private string Mobilitaet
    {
        get => Section?.Mobilitaet ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Mobilitaet = value });
    } // Mobilitaet

    private string KoerperpflegeKleiden
    {
        get => Section?.KoerperpflegeKleiden ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { KoerperpflegeKleiden = value });
    } // KoerperpflegeKleiden

    private string Ernaehrung
    {
        get => Section?.Ernaehrung ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Ernaehrung = value });
    } // Ernaehrung

    private string Ausscheidung
    {
        get => Section?.Ausscheidung ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Ausscheidung = value });
    } // Ausscheidung

    private string Hautzustand
    {
        get => Section?.Hautzustand ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Hautzustand = value });
    } // Hautzustand

    private string Atmung
    {
        get => Section?.Atmung ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Atmung = value });
    } // Atmung

    private string Schlafen
    {
        get => Section?.Schlafen ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Schlafen = value });
    } // Schlafen

    private string Schmerz
    {
        get => Section?.Schmerz ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Schmerz = value });
    } // Schmerz

    private string OrientierungBewusstseinslage
    {
        get => Section?.OrientierungBewusstseinslage ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { OrientierungBewusstseinslage = value });
    } // OrientierungBewusstseinslage

    private string SozialeUmstaendeUndVerhalten
    {
        get => Section?.SozialeUmstaendeUndVerhalten ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { SozialeUmstaendeUndVerhalten = value });
    } // SozialeUmstaendeUndVerhalten

    private string Kommunikation
    {
        get => Section?.Kommunikation ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Kommunikation = value });
    } // Kommunikation

    private string RollenwahrnehmungSinnfindung
    {
        get => Section?.RollenwahrnehmungSinnfindung ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { RollenwahrnehmungSinnfindung = value });
    } // RollenwahrnehmungSinnfindung

    private string Vitalparameter
    {
        get => Section?.Vitalparameter ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Vitalparameter = value });
    } // Vitalparameter

    /// <summary>
    /// Follows the same read-fallback and copy-then-notify pattern as the helpers above, with the
    /// shortened property name used as it stands in Section.
    /// </summary>
    private string PflegerelevInfoMedBeh
    {
        get => Section?.PflegerelevInfoMedBeh ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { PflegerelevInfoMedBeh = value });
    } //PflegerelevInfoMedBeh

    private string Medikamentenverabreichung
    {
        get => Section?.Medikamentenverabreichung ?? string.Empty;
        set => SectionChanged.InvokeAsync(Section = Section with { Medikamentenverabreichung = value });
    } // Medikamentenverabreichung

    private string Anmerkungen
    {
        get => Section?.Anmerkungen ?? string.Empty;
        // Anmerkungen behaves like every other helper. Each edit produces a separate Section copy
        // and a separate SectionChanged call.
        set => SectionChanged.InvokeAsync(Section = Section with { Anmerkungen = value });
    } // Anmerkungen

    #endregion Helpers
} // SectionComponent
