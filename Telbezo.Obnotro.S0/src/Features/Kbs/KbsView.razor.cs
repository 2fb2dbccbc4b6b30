/*
 * Shows a patient's contact confirmation status and lets the user change it, in a Blazor component
 * whose render tree is built by hand. After the first render it loads the patient, then the status
 * and whether a confirmation log entry exists, and only then sets LoadedInfo so the page switches
 * from the loading ring to the content. Each action button runs a CqClient command or query, shows
 * a dialog on failure and, for commands, nulls KbsState and reloads it through loadKbsInfo.
 * ShowExtended drives both the collapsible extended panel and whether the operation history is
 * fetched into KbsLogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FluentUI.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.S0.Features.Kbs;

/// <summary>
/// All view state sits in private properties with no component parameters, so everything shown
/// comes from the CqClient calls made here.
/// </summary>
public class KbsView : ComponentBase
{
    /// <summary>
    /// Every load and action goes through this client; a result's IsT0/AsT0 side carries the value
    /// and its IsT1/AsT1 side an error whose Text is shown in a dialog.
    /// </summary>
    [Inject] private CQClient CqClient { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }
    [Inject] private IDialogService DialogService { get; set; }
    [Inject] private IToastService ToastService { get; set; }
    [Inject] private ILogger<KbsView> Logger { get; set; }

    /// <summary>
    /// False shows the loading ring instead of the content; set true after a successful status
    /// load, and cleared and set again around the two query-only actions.
    /// </summary>
    private bool LoadedInfo { get; set; } = false;
    /// <summary>
    /// Null hides the whole content block even while LoadedInfo is true; command handlers null it
    /// before running, and only loadKbsInfo sets it again, on success.
    /// </summary>
    private KbsInfo? KbsState { get; set; }
    /// <summary>
    /// Opens the extended panel, moves the outer box lower (minimum top 19rem instead of 9rem) and
    /// makes loadKbsInfo also refresh the history.
    /// </summary>
    private bool ShowExtended { get; set; } = false;
    /// <summary>
    /// Starts empty and is replaced only by a successful history query, so a failed query keeps the
    /// previous list.
    /// </summary>
    private List<CQLogEntry> KbsLogs { get; set; } = new();
    private PatientInfo Patient { get; set; }
    /// <summary>
    /// Null until the first status load; afterwards true only when the confirmation log query
    /// succeeded and returned at least one entry.
    /// </summary>
    private bool? IsConfirmed { get; set; }

    /// <summary>
    /// Loading runs after the first render, so the user first sees the loading ring rendered while
    /// LoadedInfo is false.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            if (CqClient == null)
                return;
            
            var patientinforesult = await CqClient.GetPatientInfo();
            if(patientinforesult.IsT1) 
            {
                // The dialog task is not awaited; LoadedInfo stays false, so the loading ring
                // remains on screen behind the error dialog.
                _ = DialogService?.ShowErrorAsync(patientinforesult.AsT1.Text ?? "", "Fehler beim Laden der Daten für die Kontaktbestätigung:");
                await base.OnAfterRenderAsync(firstRender);
                return;
            }
            
            Patient = patientinforesult.AsT0;

            // Patient is set before this call because the content block renders only when both
            // Patient and KbsState are present.
            await loadKbsInfo();
        }
        await base.OnAfterRenderAsync(firstRender);
    }

    /// <summary>
    /// Called after the first render and after every command; it is the only place that sets
    /// KbsState to a value and the only place that sets IsConfirmed.
    /// </summary>
    private async Task loadKbsInfo()
    {
        var kbsresult = await CqClient.Query<GetKbsInfoQuery, KbsInfo>();
        if(kbsresult.IsT1) 
        {
            // Returns before LoadedInfo or KbsState change, so after a command handler nulled
            // KbsState the content block stays empty until a later load succeeds.
            _ = DialogService?.ShowErrorAsync(kbsresult.AsT1.Text ?? "", "Fehler beim Laden der Daten für die Kontaktbestätigung:");
            return;
        }

        // Only log entries of the patient confirmation case are requested; their presence alone
        // counts as confirmed.
        var confirmationLogs = await CqClient.Query<GetLogsQuery, CQLogEntry[]>(q =>
        {
            q.Case = GetLogsQueryCase.PatientConfirmation;
        });

        // A failed query and an empty array both give false, which makes the render show the
        // confirm button; one or more entries give true and the status view is shown.
        IsConfirmed = confirmationLogs.IsT0 && confirmationLogs.AsT0.Any();

        KbsState = kbsresult.AsT0;

        LoadedInfo = true;
        // The history is refreshed here only while the panel is open; otherwise ToggleExtended
        // fetches it when the panel is opened.
        if (ShowExtended)
        {
            await LoadLogs();
        }

        // Needed because this runs from OnAfterRenderAsync, which does not re-render by itself;
        // without it the loading ring would stay after the first load.
        StateHasChanged();
    }

    /// <summary>
    /// Leaves this page for findpatient; the path is appended to the HTTPS base URI with no
    /// separator added, and nothing happens when that URI is null or empty.
    /// </summary>
    private void confirm()
    {
        Logger?.LogDebug("navigate to findpatient");
        var url = NavigationManager?.GetHttpsBaseUri();
        if (!string.IsNullOrEmpty(url))
        {
            NavigationManager?.NavigateTo($"{url}findpatient");
        }
    }

    /// <summary>
    /// Nulling KbsState first empties the content block while the command runs, because the event
    /// callback re-renders at the first await; here the info toast is cleared before the reload.
    /// </summary>
    private async Task createKbs()
    {
        this.KbsState = null;

        ToastService?.ShowInfo("Kontaktbestätigung wird erstellt ...");

        var result = await CqClient.Execute<KbsCreateCommand>();
        // On failure too, the info toast is cleared and the status is loaded again.
        if (result.IsT1)
        {
            _ = DialogService?.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler:");
        }
        ToastService?.ClearInfoToasts(true);
        await loadKbsInfo();
    }

    /// <summary>
    /// Hides the whole page behind the loading indicator while the query runs; on failure the page
    /// comes back with the error dialog.
    /// </summary>
    private async Task optOutStatus()
    {
        LoadedInfo = false;
        var result = await CqClient.Query<PapOptOutStatusQuery, OptOutStatus>();
        if (result.IsT1)
        {
            LoadedInfo = true;
            _ = DialogService?.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler:");
            return;
        }

        LoadedInfo = true;

        // The OptOutStatus result is shown through its string form in an info dialog; KbsState is
        // not reloaded by this query.
        _ = DialogService?.ShowInfoAsync($"{result.AsT0}", "Ergebnis der Abfage");
    }

    /// <summary>
    /// Same steps as optOutStatus: the loading ring hides the page during the query, and the string
    /// result appears as-is in an info dialog, with empty text when it is null.
    /// </summary>
    private async Task listKbs()
    {
        LoadedInfo = false;
        var result = await CqClient.Query<KbsListQuery, string>();
        if (result.IsT1)
        {
            LoadedInfo = true;
            _ = DialogService?.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler:");
            return;
        }

        LoadedInfo = true;

        _ = DialogService?.ShowInfoAsync(result.AsT0 ?? "", "Ergebnis der Abfage");
    }

    /// <summary>
    /// Runs KbsEndCommand with the same steps as createKbs; a failure still leads to the reload,
    /// which decides what is shown afterwards.
    /// </summary>
    private async Task endKbs()
    {
        this.KbsState = null;

        ToastService?.ShowInfo("Kontaktbestätigung wird beendet ...");

        var result = await CqClient.Execute<KbsEndCommand>();
        if (result.IsT1)
        {
            _ = DialogService?.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler:");
        }
        ToastService?.ClearInfoToasts(true);
        await loadKbsInfo();
    }

    /// <summary>
    /// Unlike createKbs and endKbs, the info toast is cleared only after loadKbsInfo finishes, so
    /// it stays visible during the reload; kbsOptOutEnd, resetKbs, optOut and optOutEnd keep the
    /// same order.
    /// </summary>
    private async Task kbsOptOut()
    {
        this.KbsState = null;

        ToastService?.ShowInfo("Kontaktbestätigung OptOut wird ausgeführt ...");

        var result = await CqClient.Execute<KbsOptOutCommand>();
        if (result.IsT1)
        {
            _ = DialogService?.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler:");
        }
        await loadKbsInfo();

        ToastService?.ClearInfoToasts(true);
    }

    /// <summary>
    /// Runs KbsOptOutEndCommand with the same steps as kbsOptOut.
    /// </summary>
    private async Task kbsOptOutEnd()
    {
        this.KbsState = null;

        ToastService?.ShowInfo("Kontaktbestätigung OptOut wird beendet ...");

        var result = await CqClient.Execute<KbsOptOutEndCommand>();
        if (result.IsT1)
        {
            _ = DialogService?.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler:");
        }
        await loadKbsInfo();

        ToastService?.ClearInfoToasts(true);
    }

    /// <summary>
    /// Runs KbsCancelCommand; the toast is shown before KbsState is nulled, but both happen before
    /// the first await, so they appear in the same render.
    /// </summary>
    private async Task resetKbs()
    {
        ToastService?.ShowInfo("Kontaktbestätigung wird zurückgesetzt ...");
        this.KbsState = null;

        var result = await CqClient.Execute<KbsCancelCommand>();
        if (result.IsT1)
        {
            _ = DialogService?.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler:");
        }
        await loadKbsInfo();

        ToastService?.ClearInfoToasts(true);
    }

    /// <summary>
    /// Runs WriteOptOutCommand; a failure is reported in a dialog and the state is reloaded either
    /// way.
    /// </summary>
    private async Task optOut()
    {
        this.KbsState = null;

        ToastService?.ShowInfo("Write OptOut wird ausgeführt ...");

        var result = await CqClient.Execute<WriteOptOutCommand>();
        if (result.IsT1)
        {
            _ = DialogService?.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler:");
        }
        await loadKbsInfo();

        ToastService?.ClearInfoToasts(true);
    }

    /// <summary>
    /// Runs WriteOptOutEndCommand with the same steps as optOut.
    /// </summary>
    private async Task optOutEnd()
    {
        this.KbsState = null;

        ToastService?.ShowInfo("Write OptOut wird beendet ...");

        var result = await CqClient.Execute<WriteOptOutEndCommand>();
        if (result.IsT1)
        {
            _ = DialogService?.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler:");
        }
        await loadKbsInfo();

        ToastService?.ClearInfoToasts(true);
    }

    /// <summary>
    /// Closing the panel keeps KbsLogs, so reopening shows the old list until the new query
    /// returns.
    /// </summary>
    private async Task ToggleExtended()
    {
        ShowExtended = !ShowExtended;

        if (ShowExtended)
        {
            await LoadLogs();
        }
    }

    /// <summary>
    /// Requests all log entries, failed ones included; on query failure no dialog is shown and
    /// KbsLogs is left unchanged.
    /// </summary>
    private async Task LoadLogs()
    {
        var logsResult = await CqClient.Query<GetLogsQuery, CQLogEntry[]>(q =>
        {
            q.IncludeFailed = true;
        });
        if(logsResult.IsT0) 
        {
            var logs = logsResult.AsT0;
            // Event kinds to leave out of the operation history; none of the current ones is.
            var ignoreCases = Array.Empty<CQContainer.EntryOneofCase>();

            // Entries without Event are dropped because the history render reads
            // log.Event.EntryCase for every row.
            var filtered = logs
                .Where(x => x.Event != null)
                .Where(x => !ignoreCases.Contains(x.Event.EntryCase))
                .ToList();

            KbsLogs = filtered;
        }
    }

    /// <summary>
    /// Each call uses four sequence numbers, from sequence to sequence+3, so callers space them by
    /// four: the call at 19 takes 19 to 22 and its content starts at 23. Every call site passes its
    /// own base, keeping the numbers fixed per source position as Blazor's diff needs to match
    /// frames across renders.
    /// </summary>
    private void AddButton(RenderTreeBuilder builder, int sequence, Appearance appearance, EventCallback<MouseEventArgs> onClick, RenderFragment content)
    {
        builder.OpenComponent<FluentButton>(sequence);
        builder.AddComponentParameter(sequence + 1, "Appearance", (Appearance?)appearance);
        builder.AddComponentParameter(sequence + 2, "onclick", onClick);
        builder.AddAttribute(sequence + 3, "ChildContent", content);
        builder.CloseComponent();
    }

    /// <summary>
    /// Writes the tree with literal sequence numbers that rise through the method; a new element or
    /// branch needs a number not used elsewhere here, or diffing can match the wrong frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "center round-corner");
        __builder.AddAttribute(2, "style", ShowExtended ? "width:100%; top: max(50%,19rem);" : "width:100%;top: max(50%,9rem);");

        // Without LoadedInfo only the loading ring is rendered; with LoadedInfo but a null
        // KbsState or Patient just an empty div is rendered.
        if (LoadedInfo)
        {
            __builder.OpenElement(3, "div");
            if (KbsState != null && Patient != null)
            {
                __builder.OpenElement(4, "div");
                __builder.AddAttribute(5, "style", "display:grid; grid-template-columns:1fr; grid-row-gap:1rem;");
                __builder.AddMarkupContent(6, "<div style=\"position: absolute; top: 10px; right: 10px;font-weight: 100;\">Kontaktbestätigung</div>\r\n\r\n                    ");
                __builder.AddMarkupContent(7, "<h3>Zugriff auf Obnotro</h3>\r\n\r\n\r\n                    ");

                __builder.OpenElement(8, "label");
                __builder.AddContent(9, Patient.FamilyName);
                __builder.AddContent(10, " ");
                __builder.AddContent(11, Patient.GivenName);
                __builder.AddContent(12, " ");
                __builder.AddContent(13, Patient.SocialSecurityNumber);
                __builder.CloseElement();

                // The confirm prompt replaces the status view only when the confirmation query
                // found no entry or failed.
                if (IsConfirmed.HasValue && !IsConfirmed.Value)
                {
                    __builder.OpenElement(14, "p");
                    __builder.AddContent(15, "Die Daten ");
                    // Any gender other than Male, including an unset value, gets the feminine
                    // wording.
                    __builder.AddContent(16, Patient.Gender == Gender.Male ? "des Patienten" : "der Patientin");
                    __builder.AddMarkupContent(17, " wurden noch nicht bestätigt.");
                    __builder.CloseElement();
                    __builder.AddMarkupContent(18, "\r\n                        ");
                    AddButton(__builder, 19, Appearance.Accent,
                        EventCallback.Factory.Create<MouseEventArgs>(this, confirm),
                        b => b.AddMarkupContent(23, "Jetzt bestätigen"));
                }
                else
                {
                    // Ended and Canceled share a text and both offer reactivation via createKbs;
                    // Created and Optout show no button; any other value is printed as the raw
                    // enum.
                    switch (KbsState.Status)
                    {
                        case KbsStatus.Created:
                            __builder.AddMarkupContent(24, "<div style=\"color: green;width: 6rem;height: 6rem;place-self: center;\"><svg xmlns=\"http://www.w3.org/2000/svg\" fill=\"none\" viewBox=\"0 0 24 24\" stroke-width=\"1.5\" stroke=\"currentColor\" class=\"w-6 h-6\"><path stroke-linecap=\"round\" stroke-linejoin=\"round\" d=\"M9 12.75L11.25 15 15 9.75M21 12a9 9 0 11-18 0 9 9 0 0118 0z\"></path></svg></div>");
                            __builder.AddMarkupContent(25, "<p>Der Zugriff auf Obnotro wurde bereits aktiviert.</p>");
                            break;
                        case KbsStatus.Ended:
                        case KbsStatus.Canceled:
                            __builder.AddMarkupContent(26, "<p>Der Zugriff auf Obnotro ist nicht mehr aktiviert.</p>");
                            AddButton(__builder, 27, Appearance.Accent,
                                EventCallback.Factory.Create<MouseEventArgs>(this, createKbs),
                                b => b.AddContent(31, "Zugriff wieder aktivieren"));
                            break;
                        case KbsStatus.Unspecified:
                            __builder.AddMarkupContent(32, "<p>Der Zugriff auf Obnotro wurde noch nicht aktiviert.</p>");
                            AddButton(__builder, 33, Appearance.Accent,
                                EventCallback.Factory.Create<MouseEventArgs>(this, createKbs),
                                b => b.AddContent(37, "Zugriff jetzt aktivieren"));
                            break;
                        case KbsStatus.Optout:
                            __builder.AddMarkupContent(38, "<p style=\"place-self:center;\">Der Zugriff wurde geperrt.</p>");
                            break;
                        default:
                            __builder.OpenElement(39, "p");
                            __builder.AddAttribute(40, "style", "place-self:center;");
                            __builder.AddContent(41, KbsState.Status);
                            __builder.CloseElement();
                            break;
                    }
                }
                __builder.CloseElement();

                __builder.AddMarkupContent(42, "\r\n                ");
                // The extended panel is always rendered; only its class switches between
                // colap-content-show and colap-content with ShowExtended.
                __builder.OpenElement(43, "div");
                __builder.AddAttribute(44, "style", "margin-top:1rem;");

                __builder.OpenElement(45, "button");
                __builder.AddAttribute(46, "type", "button");
                __builder.AddAttribute(47, "class", "collapsible");
                __builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleExtended));
                // While the panel is closed, the toggle button gets its own rounded bottom
                // corners, since no content sits beneath it.
                __builder.AddAttribute(49, "style", ShowExtended ? "" : "border-bottom-right-radius: 5px;border-bottom-left-radius: 5px;");
                __builder.AddMarkupContent(50, "<div>Erweitert</div>\r\n                        ");
                __builder.OpenElement(51, "div");
                __builder.AddAttribute(52, "style", "width:1rem; margin-left:auto;");
                if (ShowExtended)
                {
                    __builder.AddMarkupContent(53, "<svg xmlns=\"http://www.w3.org/2000/svg\" fill=\"none\" viewBox=\"0 0 24 24\" stroke-width=\"1.5\" stroke=\"currentColor\" class=\"w-6 h-6\"><path stroke-linecap=\"round\" stroke-linejoin=\"round\" d=\"M19.5 12h-15\"></path></svg>");
                }
                else
                {
                    __builder.AddMarkupContent(54, "<svg xmlns=\"http://www.w3.org/2000/svg\" fill=\"none\" viewBox=\"0 0 24 24\" stroke-width=\"1.5\" stroke=\"currentColor\" class=\"w-6 h-6\"><path stroke-linecap=\"round\" stroke-linejoin=\"round\" d=\"M12 4.5v15m7.5-7.5h-15\"></path></svg>");
                }
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.AddMarkupContent(55, "\r\n                    ");
                __builder.OpenElement(56, "div");
                __builder.AddAttribute(57, "class", ShowExtended ? "colap-content-show" : "colap-content");

                __builder.OpenElement(58, "div");
                __builder.AddAttribute(59, "style", "display:flex; flex-direction:row;");

                __builder.OpenElement(60, "div");
                __builder.AddMarkupContent(61, "<label style=\"font-weight:500;\">Aktueller Stand der Kontaktbestätigung:</label>\r\n                                ");
                __builder.OpenElement(62, "div");
                __builder.AddAttribute(63, "class", "kbs-grid");
                __builder.AddMarkupContent(64, "<label>Status:</label>");
                // This switch has no default, so a status outside the five listed leaves the value
                // cell after the caption empty.
                switch (KbsState.Status)
                {
                    case KbsStatus.Created:
                        __builder.AddMarkupContent(65, "<label>Erstellt</label>");
                        break;
                    case KbsStatus.Ended:
                        __builder.AddMarkupContent(66, "<label>Beendet</label>");
                        break;
                    case KbsStatus.Canceled:
                        __builder.AddMarkupContent(67, "<label>Gecanceled</label>");
                        break;
                    case KbsStatus.Optout:
                        __builder.AddMarkupContent(68, "<label>Opt Out</label>");
                        break;
                    case KbsStatus.Unspecified:
                        __builder.AddMarkupContent(69, "<label>Nicht festgelegt</label>");
                        break;
                }
                __builder.AddMarkupContent(70, "<label>Datum der letzten Änderung:</label>\r\n                                    ");
                __builder.OpenElement(71, "label");
                // The date and the time are converted to local time and shown as a long date plus
                // a long time; a null Date renders both parts as empty text.
                __builder.AddContent(72, KbsState.Date?.ToDateTime().ToLocalTime().ToLongDateString());
                __builder.AddContent(73, " ");
                __builder.AddContent(74, KbsState.Date?.ToDateTime().ToLocalTime().ToLongTimeString());
                __builder.CloseElement();
                __builder.AddMarkupContent(75, "\r\n                                    ");
                __builder.AddMarkupContent(76, "<label>Write Opt Out:</label>");
                // When WriteOptOut is false no value label follows the caption.
                if (KbsState.WriteOptOut)
                {
                    __builder.AddMarkupContent(77, "<label>OptOut für schreibenden Zugriff ist aktiv</label>");
                }
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.AddMarkupContent(78, "\r\n\r\n\r\n                            ");
                __builder.OpenElement(79, "div");
                __builder.AddAttribute(80, "style", "display: grid; grid-template-columns: 1fr; grid-row-gap:0.3rem; margin-left:auto;");
                // All action buttons are offered whatever the current status; each handler reports
                // failures itself, and the command handlers reload the state afterwards.
                AddButton(__builder, 81, Appearance.Neutral,
                    EventCallback.Factory.Create<MouseEventArgs>(this, createKbs),
                    b => b.AddMarkupContent(85, "Kontaktbestätigung senden"));
                __builder.AddMarkupContent(86, "\r\n\r\n                                ");
                AddButton(__builder, 87, Appearance.Neutral,
                    EventCallback.Factory.Create<MouseEventArgs>(this, listKbs),
                    b => b.AddMarkupContent(91, "Kontaktbestätigungsliste abfragen"));
                __builder.AddMarkupContent(92, "\r\n\r\n                                ");
                AddButton(__builder, 93, Appearance.Neutral,
                    EventCallback.Factory.Create<MouseEventArgs>(this, optOutStatus),
                    b => b.AddContent(97, "OptOut abfragen"));
                __builder.AddMarkupContent(98, "\r\n\r\n                                ");
                AddButton(__builder, 99, Appearance.Neutral,
                    EventCallback.Factory.Create<MouseEventArgs>(this, endKbs),
                    b => b.AddMarkupContent(103, "Kontaktbestätigung beenden"));
                __builder.AddMarkupContent(104, "\r\n\r\n                                ");
                AddButton(__builder, 105, Appearance.Neutral,
                    EventCallback.Factory.Create<MouseEventArgs>(this, resetKbs),
                    b => b.AddMarkupContent(109, "Kontaktbestätigung zurücksetzen"));
                __builder.AddMarkupContent(110, "\r\n\r\n                                ");
                AddButton(__builder, 111, Appearance.Neutral,
                    EventCallback.Factory.Create<MouseEventArgs>(this, kbsOptOut),
                    b => b.AddContent(115, "OptOut aktivieren"));
                __builder.AddMarkupContent(116, "\r\n\r\n                                ");
                AddButton(__builder, 117, Appearance.Neutral,
                    EventCallback.Factory.Create<MouseEventArgs>(this, kbsOptOutEnd),
                    b => b.AddContent(121, "OptOut beenden"));
                __builder.AddMarkupContent(122, "\r\n\r\n                                ");
                AddButton(__builder, 123, Appearance.Neutral,
                    EventCallback.Factory.Create<MouseEventArgs>(this, optOut),
                    b => b.AddContent(127, "OptOut 'Schreiben' aktivieren"));
                __builder.AddMarkupContent(128, "\r\n\r\n                                ");
                AddButton(__builder, 129, Appearance.Neutral,
                    EventCallback.Factory.Create<MouseEventArgs>(this, optOutEnd),
                    b => b.AddContent(133, "OptOut 'Schreiben' beenden"));
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.AddMarkupContent(134, "\r\n\r\n                        ");
                __builder.OpenElement(135, "div");
                __builder.AddMarkupContent(136, "<label style=\"font-weight:500; margin-top:1rem;\">Verlauf der Obnotro Operationen:</label>\r\n                            ");
                __builder.OpenElement(137, "div");
                __builder.AddAttribute(138, "style", "margin-top:0.5rem;");
                // A null or empty history shows the placeholder text instead of the grid.
                if (KbsLogs != null && KbsLogs.Count > 0)
                {
                    __builder.AddMarkupContent(139, "<div style=\"display:grid; grid-template-columns: 1fr 1fr 1fr 1fr\"><label style=\"font-weight:500; position: sticky;\">Datum</label>\r\n                                        <label style=\"font-weight:500\">Operation</label>\r\n                                        <label style=\"font-weight:500\">Nutzer</label>\r\n                                        <label style=\"font-weight:500\">Fehler</label></div>\r\n                                    ");
                    __builder.OpenElement(140, "div");
                    __builder.AddAttribute(141, "style", "display:grid; grid-template-columns: 1fr 1fr 1fr 1fr; overflow: auto; max-height: calc(100vh - 29.5rem); min-height: 10rem;");
                    // Each entry adds exactly four cells, so the four-column grid stays aligned
                    // with the header row; the same sequence numbers repeat on every iteration.
                    foreach (var log in KbsLogs)
                    {
                        __builder.OpenElement(142, "label");
                        __builder.AddContent(143, log.Date?.ToDateTime().ToLocalTime());
                        __builder.CloseElement();
                        __builder.AddMarkupContent(144, "\r\n                                            ");
                        __builder.OpenElement(145, "label");
                        __builder.AddContent(146, log.Event.EntryCase);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(147, "\r\n                                            ");
                        __builder.OpenElement(148, "label");
                        __builder.AddContent(149, log.User.FamilyName);
                        __builder.AddContent(150, " ");
                        __builder.AddContent(151, log.User.GivenName);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(152, "\r\n                                            ");
                        __builder.OpenElement(153, "label");
                        __builder.AddAttribute(154, "style", "font-weight:100; text-overflow: ellipsis; white-space: nowrap;overflow: hidden;");
                        // Successful entries leave the error cell empty; long error texts are cut
                        // with an ellipsis by the style above.
                        __builder.AddContent(155, log.Result.Success ? string.Empty : log.Result.ErrorText);
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                else
                {
                    __builder.AddMarkupContent(156, "<label>Es wurde bisher noch keine Obnotro Operation durchgeführt!</label>");
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        else
        {
            // Shown until LoadedInfo turns true, and again while optOutStatus or listKbs wait for
            // their query.
            __builder.OpenElement(157, "div");
            __builder.AddAttribute(158, "class", "loading-indicator-container");
            __builder.OpenComponent<FluentProgressRing>(159);
            __builder.CloseComponent();
            __builder.AddMarkupContent(160, "\r\n            ");
            __builder.AddMarkupContent(161, "<label>Überprüfe die Kontaktbestätigung...</label>");
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }
}
