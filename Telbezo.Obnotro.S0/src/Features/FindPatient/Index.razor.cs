/*
 * Loads one person's master data from three sources and shows them side by side for the user to
 * check and confirm. After the first render, OnAfterRenderAsync fetches the reference record with
 * GetPatientInfo. It then runs FindPatientQuery twice, once with SkipLocal and once with SkipZpi,
 * and reads the confirmation log and the session in that order. Each query result has the fields
 * that equal the reference record replaced by ticks. Only when every required step succeeds does
 * LoadedInfo turn true, so that BuildRenderTree swaps the spinner for the grid. The confirmation
 * state taken from the log picks a banner and the button's look, and the button runs the confirm
 * command and opens a modal with the outcome.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FluentUI.AspNetCore.Components;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0.Components;
using Telbezo.Obnotro.S0.Services;

namespace Telbezo.Obnotro.S0.Features.FindPatient
{
    /// <summary>
    /// The page is reached at /findpatient only by users who pass the "cookieblazorauth" policy.
    /// Its render mode comes from the nested attribute at the end of this class, so the lifecycle
    /// methods and the button click run interactively on the server.
    /// </summary>
    [Route("/findpatient")]
    [Authorize(Policy = "cookieblazorauth")]
    [Index.InteractiveServerRenderMode]
    public class Index : ComponentBase
    {
        [Inject] private NavigationManager _navigationManager { get; set; }
        /// <summary>
        /// The client carries every query and the confirm command used on this page.
        /// </summary>
        [Inject] private CQClient CqClient { get; set; }
        /// <summary>
        /// Error dialogs shown through this service are rendered by the FluentDialogProvider added
        /// at the end of the render tree.
        /// </summary>
        [Inject] private IDialogService DialogService { get; set; }

        /// <summary>
        /// This stays false until every required load step in OnAfterRenderAsync has succeeded.
        /// While it is false, BuildRenderTree shows only the progress ring, so any early return
        /// leaves the spinner on screen.
        /// </summary>
        private bool LoadedInfo { get; set; } = false;
        /// <summary>
        /// PatientLocal holds the SkipZpi result and PatientZpi the SkipLocal result. After
        /// MarkMatchingFields, their matching text fields hold "✓" instead of the fetched value, so
        /// they serve as display data rather than raw records.
        /// </summary>
        private PatientInfo PatientLocal { get; set; }
        private PatientInfo PatientZpi { get; set; }
        /// <summary>
        /// This is the reference record from GetPatientInfo. It is shown unchanged in the Telbezo
        /// column and passed as r in every comparison.
        /// </summary>
        private PatientInfo Patient { get; set; }
        /// <summary>
        /// Only confirmPatient sets this, and the result dialog stays hidden while it is false.
        /// </summary>
        private bool DialogOpen { get; set; }
        /// <summary>
        /// Chooses between the green success content and the red failure content of the result
        /// dialog.
        /// </summary>
        private bool PatientConfirmSucess { get; set; }
        /// <summary>
        /// Derived from the confirmation log during the first load. It selects the banner and the
        /// button appearance.
        /// </summary>
        private PatientConfirmState PatientConfirmed { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Without a client nothing is loaded and LoadedInfo stays false.
            if (CqClient is null)
                return;

            // Loading runs only after the first render, so the first frame always shows the
            // spinner. Later renders triggered by StateHasChanged skip this block.
            if (firstRender)
            {
                var patientResult = await CqClient.GetPatientInfo();
                if (patientResult.TryPickT1(out var error, out var patient))
                {
                    // Returning here skips both FindPatientQuery calls and the log, so the page
                    // keeps its spinner behind the error dialog. The refresh runs after a
                    // one-second delay.
                    DialogService?.ShowErrorAsync(error.Text ?? "", "Fehler beim Laden der Daten für die Person:");
                    await Task.Delay(1000);
                    StateHasChanged();
                    await base.OnAfterRenderAsync(firstRender);
                    return;
                }

                Patient = patient;

                // A failed query is not reported. PatientZpi then stays null and the Zpi column
                // renders empty cells.
                var zpiResult = await CqClient.Query<FindPatientQuery, PatientInfo>(
                    c =>
                    {
                        c.SkipLocal = true;
                    });
                if (zpiResult.TryPickT0(out var zpiPatient, out var _))
                {
                    PatientZpi = zpiPatient;
                    // The reference is Patient from GetPatientInfo, so matching fields of the
                    // index record become ticks before the grid is rendered. The Telbezo column
                    // itself is never marked.
                    MarkMatchingFields(Patient, PatientZpi);
                }

                // Both marking calls compare against Patient, which is never changed, so the order
                // of the two queries does not affect which fields become ticks.
                var localResult = await CqClient.Query<FindPatientQuery, PatientInfo>(
                    c =>
                    {
                        c.SkipZpi = true;
                    });
                if (localResult.TryPickT0(out var localPatient, out var _))
                {
                    PatientLocal = localPatient;
                    MarkMatchingFields(Patient, PatientLocal);
                }

                // Requests only log entries of the PatientConfirmation case, with failed entries
                // excluded.
                var confirmationLogsResult = await CqClient.Query<GetLogsQuery, CQLogEntry[]>(q =>
                {
                    q.Case = GetLogsQueryCase.PatientConfirmation;
                    q.IncludeFailed = false;
                });

                // Unlike the two FindPatientQuery results, a failure here stops the load, and
                // LoadedInfo stays false.
                if (confirmationLogsResult.TryPickT1(out var _, out var confirmationLogs))
                {
                    DialogService?.ShowErrorAsync("Verlauf der Kontaktbestätigung konnte nicht geladen werden!");
                    return;
                }

                // The session is needed only for the current user's id, which separates the user's
                // own confirmations from those of others.
                var sessionInfo = await CqClient.GetSessionInfo();
                if (sessionInfo.TryPickT1(out var sessionError, out var session))
                {
                    DialogService?.ShowErrorAsync(sessionError.Text);
                    return;
                }

                var currentUserId = session.User.Id;

                // An entry counts only if it carries a ConfirmPatient event and a Result whose
                // Success is true. A null Result compares as not true through the null-conditional
                // access, so it is excluded.
                var successfulConfirmations = confirmationLogs
                    .Where(x => x.Event is not null && x.Event.EntryCase == CQContainer.EntryOneofCase.ConfirmPatient)
                    .Where(x => x.Result?.Success == true)
                    .ToList();

                var bestätigtSelf = successfulConfirmations
                    .Where(x => x.User.Id == currentUserId)
                    ;

                // The current user's own confirmation takes precedence. With one successful entry
                // by another user and one by the current user, the state is
                // ConfirmedFromCurrentUser, not ConfirmedByOthers.
                if (bestätigtSelf.Any())
                {
                    PatientConfirmed = PatientConfirmState.ConfirmedFromCurrentUser;
                }
                else if (successfulConfirmations.Any())
                {
                    PatientConfirmed = PatientConfirmState.ConfirmedByOthers;
                }
                else
                {
                    PatientConfirmed = PatientConfirmState.NotConfirmed;
                }

                // Setting the flag and calling StateHasChanged re-renders the page with the grid.
                // OnAfterRenderAsync does not trigger a render on its own.
                LoadedInfo = true;
                StateHasChanged();
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Runs when the button is clicked. An error result shows an error dialog and leaves
        /// DialogOpen unchanged. Otherwise the boolean result chooses the dialog content, and the
        /// dialog is opened with a re-render.
        /// </summary>
        async Task confirmPatient()
        {
            var res = await CqClient.Execute<ConfirmPatientCommand>();
            if (res.TryPickT1(out var err, out var success))
            {
                DialogService?.ShowErrorAsync(err.Text ?? "", "Fehler beim Bestätigen der Daten für die Person:");
                return;
            }

            if (!success)
            {
                PatientConfirmSucess = false;
            }
            else
            {
                PatientConfirmSucess = true;
            }

            DialogOpen = true;
            StateHasChanged();
        }

        /// <summary>
        /// Builds the markup by hand: the autologout component, the page title and a full-height
        /// background, then the spinner or the comparison grid with its banner and button, then the
        /// result dialog and the dialog provider. Sequence numbers are fixed literals so that the
        /// renderer can match frames between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Autologout>(0);
            builder.CloseComponent();

            builder.OpenComponent<PageTitle>(2);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(4, "Telbezo Patientensuche")));
            builder.CloseComponent();

            builder.AddMarkupContent(5, "<div style=\"position: absolute; height:100vh; width:100%;background-color: var(--global-back-color);\"></div>");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "main-container-no-header");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "center round-corner");
            builder.AddAttribute(10, "style", "width:100%; top: max(50%,6.8rem);");

            if (!LoadedInfo)
            {
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "loading-indicator-container");
                builder.AddAttribute(13, "style", "margin-bottom:1rem;");
                builder.OpenComponent<FluentProgressRing>(14);
                builder.CloseComponent();
                builder.AddMarkupContent(16, "<label>Der Personenindex wird abgefragt ...</label>");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(17, "div");
                builder.AddMarkupContent(18, "<div class style=\"margin-bottom: 1.5rem;\"><label style=\"font-weight:600; font-size: x-large\">Stammdaten abgleichen und bestätigen</label></div>");

                // The grid gets no Items and header generation is off. Every row is added through
                // ChildContent, so the string type argument does not bind any data.
                builder.OpenComponent<FluentDataGrid<string>>(19);
                builder.AddComponentParameter(20, "GenerateHeader", (GenerateHeaderOption?)GenerateHeaderOption.None);
                builder.AddComponentParameter(21, "GridTemplateColumns", "1fr 1fr 1fr 1fr");
                builder.AddComponentParameter(22, "role", "grid");
                builder.AddAttribute(23, "ChildContent", (RenderFragment)(gridBuilder =>
                {
                    AddRow(gridBuilder, 24, "1fr 1fr 1fr 1fr", DataGridRowType.Header, rowBuilder =>
                    {
                        // Passing null content leaves the top-left header cell empty above the
                        // label column.
                        AddCell(rowBuilder, 28, 1, null, DataGridCellType.ColumnHeader);
                        AddCell(rowBuilder, 32, 2, "Obnotro Daten", DataGridCellType.ColumnHeader, "text-align: left");
                        AddCell(rowBuilder, 39, 3, "Zpi Daten", DataGridCellType.ColumnHeader, "text-align: left");
                        AddCell(rowBuilder, 46, 4, "Telbezo Daten", DataGridCellType.ColumnHeader, "text-align: left");
                    });

                    AddRow(gridBuilder, 53, "1fr 1fr 1fr 1fr", null, rowBuilder =>
                    {
                        AddCell(rowBuilder, 56, 1, "Vorname");
                        // Columns two to four show the local, Zpi and reference values. A null
                        // record or field renders an empty cell, because AddCell skips
                        // ChildContent when the content is null.
                        AddCell(rowBuilder, 61, 2, PatientLocal?.GivenName);
                        AddCell(rowBuilder, 66, 3, PatientZpi?.GivenName);
                        AddCell(rowBuilder, 71, 4, Patient?.GivenName);
                    });

                    AddRow(gridBuilder, 76, "1fr 1fr 1fr 1fr", null, rowBuilder =>
                    {
                        AddCell(rowBuilder, 79, 1, "Nachname");
                        AddCell(rowBuilder, 84, 2, PatientLocal?.FamilyName);
                        AddCell(rowBuilder, 89, 3, PatientZpi?.FamilyName);
                        AddCell(rowBuilder, 94, 4, Patient?.FamilyName);
                    });

                    AddRow(gridBuilder, 99, "1fr 1fr 1fr 1fr", null, rowBuilder =>
                    {
                        AddCell(rowBuilder, 102, 1, "Versicherungsnummer");
                        AddCell(rowBuilder, 107, 2, PatientLocal?.SocialSecurityNumber);
                        AddCell(rowBuilder, 112, 3, PatientZpi?.SocialSecurityNumber);
                        AddCell(rowBuilder, 117, 4, Patient?.SocialSecurityNumber);
                    });

                    AddRow(gridBuilder, 122, "1fr 1fr 1fr 1fr", null, rowBuilder =>
                    {
                        AddCell(rowBuilder, 125, 1, "Geburtsdatum");
                        // Birth dates are compared by BirthdateText rather than MarkMatchingFields, because
                        // MarkMatchingFields only covers the text fields.
                        AddCell(rowBuilder, 130, 2, BirthdateText(Patient, PatientLocal));
                        AddCell(rowBuilder, 135, 3, BirthdateText(Patient, PatientZpi));
                        // The reference birth date is formatted with ToShortDateString, so its
                        // text follows the current culture.
                        AddCell(rowBuilder, 140, 4, Patient?.Birthdate?.ToDateTime().ToShortDateString());
                    });
                }));
                builder.CloseComponent();

                // ConfirmedByOthers shows the check banner and ConfirmedFromCurrentUser shows the
                // info banner. NotConfirmed shows no banner.
                if (PatientConfirmed == PatientConfirmState.ConfirmedByOthers)
                {
                    builder.AddMarkupContent(144, "<div class=\"alert-check\" style=\"margin-top: 1.5rem;\"><div style=\"height:1.5rem;width:1.5rem; place-self:center;\"><svg xmlns=\"http://www.w3.org/2000/svg\" fill=\"none\" viewBox=\"0 0 24 24\" stroke-width=\"1.5\" stroke=\"currentColor\" class=\"w-6 h-6\"><path stroke-linecap=\"round\" stroke-linejoin=\"round\" d=\"M4.5 12.75l6 6 9-13.5\"></path></svg></div>\r\n                                <label style=\"place-self:center;\">Die Stammdaten dieser Person wurden schon bestätigt!</label></div>");
                }
                else if (PatientConfirmed == PatientConfirmState.ConfirmedFromCurrentUser)
                {
                    builder.AddMarkupContent(145, "<div class=\"alert-info\" style=\"margin-top: 1.5rem;\"><div style=\"height:1.5rem;width:1.5rem; place-self:center;\"><svg xmlns=\"http://www.w3.org/2000/svg\" fill=\"none\" viewBox=\"0 0 24 24\" stroke-width=\"1.5\" stroke=\"currentColor\" class=\"w-6 h-6\"><path stroke-linecap=\"round\" stroke-linejoin=\"round\" d=\"M11.25 11.25l.041-.02a.75.75 0 011.063.852l-.708 2.836a.75.75 0 001.063.853l.041-.021M21 12a9 9 0 11-18 0 9 9 0 0118 0zm-9-3.75h.008v.008H12V8.25z\"></path></svg></div>\r\n                                <label style=\"place-self:center;\">Die Stammdaten dieser Person wurde von diesem Nutzer bereits bestätigt.</label></div>");
                }

                builder.OpenComponent<FluentButton>(146);
                // The button can be clicked in every state. Only its appearance changes, to
                // Stealth, once the current user has confirmed.
                builder.AddComponentParameter(147, "Appearance", (Appearance?)(PatientConfirmed == PatientConfirmState.ConfirmedFromCurrentUser ? Appearance.Stealth : Appearance.Accent));
                builder.AddComponentParameter(148, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new System.Func<Task>(confirmPatient)));
                builder.AddComponentParameter(149, "Style", "margin-top: 1.5rem; display: flex;");
                builder.AddAttribute(150, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddMarkupContent(151, "Stammdaten jetzt bestätigen")));
                builder.CloseComponent();

                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();

            // The dialog sits outside the main container and is always in the tree. Hidden alone
            // decides whether it shows.
            builder.OpenComponent<FluentDialog>(153);
            builder.AddComponentParameter(154, "Hidden", !DialogOpen);
            builder.AddComponentParameter(155, "Modal", (bool?)true);
            builder.AddComponentParameter(156, "Style", "--dialog-height: 17rem;");
            builder.AddAttribute(157, "ChildContent", (RenderFragment)(dialogBuilder =>
            {
                dialogBuilder.OpenElement(158, "div");
                dialogBuilder.AddAttribute(159, "style", "margin: 1rem; color: black;");
                if (PatientConfirmSucess)
                {
                    dialogBuilder.OpenElement(160, "div");
                    dialogBuilder.AddAttribute(161, "style", "display: grid; grid-template-columns: 1fr;");
                    dialogBuilder.AddMarkupContent(162, "<div style=\"width: 12rem; color: green; place-self: center;\"><svg xmlns=\"http://www.w3.org/2000/svg\" fill=\"none\" viewBox=\"0 0 24 24\" stroke-width=\"1.5\" stroke=\"currentColor\" class=\"w-6 h-6\"><path stroke-linecap=\"round\" stroke-linejoin=\"round\" d=\"M9 12.75L11.25 15 15 9.75M21 12a9 9 0 11-18 0 9 9 0 0118 0z\"></path></svg></div>");
                    dialogBuilder.OpenElement(163, "label");
                    dialogBuilder.AddAttribute(164, "style", "text-align: center;");
                    dialogBuilder.AddMarkupContent(165, "Die Bestätigung der Stammdaten von ");
                    // The name comes from Patient, which MarkMatchingFields never marks, so it shows as text.
                    dialogBuilder.AddContent(166, Patient?.FamilyName);
                    dialogBuilder.AddContent(167, " ");
                    dialogBuilder.AddContent(168, Patient?.GivenName);
                    dialogBuilder.AddContent(169, " war erfolgreich.");
                    dialogBuilder.CloseElement();
                    dialogBuilder.CloseElement();
                }
                else
                {
                    dialogBuilder.OpenElement(170, "div");
                    dialogBuilder.AddAttribute(171, "style", "display: grid; grid-template-columns: 1fr;");
                    dialogBuilder.AddMarkupContent(172, "<div style=\"width: 12rem; color: red; place-self: center;\"><svg xmlns=\"http://www.w3.org/2000/svg\" fill=\"none\" viewBox=\"0 0 24 24\" stroke-width=\"1.5\" stroke=\"currentColor\" class=\"w-6 h-6\"><path stroke-linecap=\"round\" stroke-linejoin=\"round\" d=\"M9.75 9.75l4.5 4.5m0-4.5l-4.5 4.5M21 12a9 9 0 11-18 0 9 9 0 0118 0z\"></path></svg></div>");
                    dialogBuilder.OpenElement(173, "label");
                    dialogBuilder.AddAttribute(174, "style", "text-align: center;");
                    dialogBuilder.AddMarkupContent(175, "Die Bestätigung der Stammdaten von ");
                    dialogBuilder.AddContent(176, Patient?.FamilyName);
                    dialogBuilder.AddContent(177, " ");
                    dialogBuilder.AddContent(178, Patient?.GivenName);
                    dialogBuilder.AddContent(179, " war nicht erfolgreich.");
                    dialogBuilder.CloseElement();
                    dialogBuilder.AddMarkupContent(181, "<label style=\"text-align: center;\">Bitte ändern Sie die Unterschiede in Telbezo und versuchen Sie es erneut!</label>");
                    dialogBuilder.CloseElement();
                }
                dialogBuilder.CloseElement();
            }));
            builder.CloseComponent();

            // This provider renders the dialogs opened through IDialogService, such as the
            // ShowErrorAsync calls.
            builder.OpenComponent<FluentDialogProvider>(183);
            builder.CloseComponent();
        }

        /// <summary>
        /// OpenRegion gives each row its own sequence space, so the inner numbers 0 to 3 don't
        /// clash with the caller's numbers or with other rows. The caller's sequence (24, 53, 76,
        /// …) must still be unique within the enclosing fragment. RowType is passed only when
        /// given, which here is only for the header row.
        /// </summary>
        private static void AddRow(RenderTreeBuilder builder, int sequence, string gridTemplateColumns, DataGridRowType? rowType, RenderFragment cells)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<FluentDataGridRow<string>>(0);
            if (rowType.HasValue)
                builder.AddComponentParameter(1, "RowType", rowType.Value);
            builder.AddComponentParameter(2, "GridTemplateColumns", gridTemplateColumns);
            builder.AddAttribute(3, "ChildContent", cells);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Uses its own region in the same way as AddRow. The cell type and style are passed only
        /// when given, so plain data cells keep the component defaults, and null content leaves the
        /// cell without ChildContent.
        /// </summary>
        private static void AddCell(RenderTreeBuilder builder, int sequence, int column, string content, DataGridCellType? cellType = null, string style = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<FluentDataGridCell<string>>(0);
            builder.AddComponentParameter(1, "GridColumn", column);
            if (cellType.HasValue)
                builder.AddComponentParameter(2, "CellType", cellType.Value);
            if (style is not null)
                builder.AddComponentParameter(3, "Style", style);
            if (content is not null)
                builder.AddAttribute(4, "ChildContent", (RenderFragment)(contentBuilder => contentBuilder.AddContent(0, content)));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Replaces p's given name, family name and insurance number with "✓" when p's value is
        /// non-empty and equals r's value. For example, r "Anna" and p "Anna" give "✓", while p
        /// "anna" stays because the comparison is ordinal and case-sensitive. An empty p value
        /// stays empty even when r's is empty too. p is changed in place and r is left untouched.
        /// If either record is null, nothing happens.
        /// </summary>
        internal static void MarkMatchingFields(PatientInfo r, PatientInfo p)
        {
            if (r is null || p is null)
                return;

            if (!string.IsNullOrEmpty(p.GivenName) && string.Equals(r.GivenName, p.GivenName))
                p.GivenName = "✓";
            if (!string.IsNullOrEmpty(p.FamilyName) && string.Equals(r.FamilyName, p.FamilyName))
                p.FamilyName = "✓";
            if (!string.IsNullOrEmpty(p.SocialSecurityNumber) && string.Equals(r.SocialSecurityNumber, p.SocialSecurityNumber))
                p.SocialSecurityNumber = "✓";
        }

        /// <summary>
        /// Returns the birth date text for the p column: "✓" when both birth dates are set and
        /// equal, otherwise p's formatted date. Example: r and p both holding the same BirthdateAsDateTime
        /// give "✓"; p without BirthdateAsDateTime gives an empty string.
        /// </summary>
        internal static string BirthdateText(PatientInfo r, PatientInfo p)
        {
            // A null r only skips the comparison, so p's date is still shown when present.
            if (r is not null && p is not null)
            {
                if (r.BirthdateAsDateTime is not null && p.BirthdateAsDateTime is not null)
                {
                    if (r.BirthdateAsDateTime.Value == p.BirthdateAsDateTime.Value)
                        return "✓";
                }
            }
            // The date is only shown when p has BirthdateAsDateTime, although the text itself is formatted
            // from Birthdate. Without Birthdate it falls back to an empty string.
            return p?.BirthdateAsDateTime is not null ? p?.Birthdate?.ToDateTime().ToShortDateString() ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// Applied to the page as [Index.InteractiveServerRenderMode], this attribute supplies
        /// RenderMode.InteractiveServer as the component's render mode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
