/*
 * Backs a Blazor page that loads a nurse transfer note by the DocumentUniqueId query value and
 * lets the user edit its recipient, author and section over a stepped form. TransferNoteService
 * saves, previews and validates the note. The edited Recipient, Author and Section are held apart
 * from NurseTransferNote and merged into it by SaveDoc, which each step change, each preview and
 * SendDoc call first. A preview is built by reaching the Preview step or by switching to tab-2,
 * and DocUrl holds its address.
 */
using System.ComponentModel.DataAnnotations;
using FluentValidation.Results;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Caching.Memory;
using Telbezo.Obnotro.Cda.Model;
using Telbezo.Obnotro.Cda.Validators;
using Telbezo.Obnotro.S0.Services;
using Telbezo.Obnotro.Xslt;

namespace Telbezo.Obnotro.S0.Features.NurseTransferNote;

public partial class Index
{
    [SupplyParameterFromQuery] private string? DocumentUniqueId { get; set; } = null;

    [Inject]
    private CQClient? CqClient { get; set; }

    [Inject]
    private IDialogService? DialogService { get; set; }

    [Inject]
    private IMemoryCache? Cache { get; set; }

    [Inject]
    private NavigationManager? NavigationManager { get; set; }

    [Inject]
    private Td45ConnectionStringProvider? ConnectionStringProvider { get; set; }

    [Inject]
    private Stylesheets? Stylesheets { get; set; }

    [Inject]
    private IConfiguration? Configuration { get; set; }

    [Inject]
    private TransferNoteService? TransferNoteService { get; set; }

    private Telbezo.Obnotro.Cda.Model.NurseTransferNote? NurseTransferNote { get; set; }

    /// <summary>
    /// Stops with an error dialog if any of the four services the load needs is missing.
    /// NavigationManager is not checked here. A missing query value is passed on as an empty
    /// string.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        if (CqClient is null
            || ConnectionStringProvider is null
            || Configuration is null
            || TransferNoteService is null)
        {
            if (DialogService is not null)
            {
                await DialogService.ShowErrorAsync("Es ist kein Obnotro Client vorhanden.", "Fehler beim Laden der Daten:");
            }
            return;
        }


        var result = await TransferNoteService.GetNurseTransferNoteAsync(DocumentUniqueId ?? string.Empty, true);

        if (result.IsT1)
        {
            if (DialogService is not null)
            {
                await DialogService.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler beim Laden der Daten:");
            }
            return;
        }

        // On success the three editable parts are copied out of the note, and later edits reach
        // the note only through SaveDoc.
        NurseTransferNote = result.AsT0;
        Recipient = result.AsT0.Recipient;
        Author = result.AsT0.Author;
        Section = result.AsT0.Section;

        await base.OnInitializedAsync();
    }


    private string _tab = "tab-1";
    private string? Tab
    {
        get => _tab;
        set
        {
            // Only a real change to tab-2 builds a preview; SetPreview sets _tab itself, so it
            // starts no second build. The page renders again once the preview URL is set, and a
            // failure goes to the renderer.
            if (_tab != value)
            {
                _tab = value;
                if (_tab == "tab-2")
                {
                    SetPreview().ContinueWith(x => x.IsFaulted ? InvokeAsync(() => DispatchExceptionAsync(x.Exception!.GetBaseException())) : InvokeAsync(StateHasChanged));
                }
            }
        }
    }

    private string? DocUrl { get; set; }

    private FormSteps _step = FormSteps.Step1;
    private Recipient? Recipient { get; set; }

    private Author? Author { get; set; }

    private Section? Section { get; set; }

    /// <summary>
    /// SelectedAuthorRole is always an integer string (RoleCode, or 0 without an author), so the
    /// parse cannot throw. The role is valid only if its code is a key in GTelVoGDARolles.
    /// </summary>
    private bool ValidRoleSelected => GTelVoGDARolleProvider.GTelVoGDARolles.Any(x => x.Key == int.Parse(SelectedAuthorRole));

    /// <summary>
    /// Moving on is allowed from Step1 at once, from Step2 only with a known author role, and never
    /// from SendDoc or Preview.
    /// </summary>
    private bool NextIsPossible => _step == FormSteps.Step1 || (_step == FormSteps.Step2 && ValidRoleSelected);

    /// <summary>
    /// Text that is not an integer, or a missing Author, leaves the role unchanged. Otherwise
    /// Author is replaced by a copy with the new RoleCode.
    /// </summary>
    private string SelectedAuthorRole
    {
        get { return (Author?.RoleCode ?? 0).ToString(); }
        set
        {
            if (int.TryParse(value, out var val))
            {
                if (Author is not null)
                {
                    Author = Author with { RoleCode = val };
                }
            }
        }
    }



    private async Task PreviousStep()
    {
        await SaveDoc();

        if (_step != FormSteps.Step1)
        {
            _step--;
        }
    }

    /// <summary>
    /// Steps follow the enum order, so Step2 leads to SendDoc, which runs validation, and SendDoc
    /// leads to Preview, which builds the preview. At Preview the step stays put and the preview is
    /// rebuilt.
    /// </summary>
    private async Task NextStep()
    {
        await SaveDoc();

        if (_step != FormSteps.Preview)
        {
            _step++;
        }

        if (_step == FormSteps.Preview)
        {
            await SetPreview();
        }
        else if (_step == FormSteps.SendDoc)
        {
            CheckIfDocIsComplete();
        }

        StateHasChanged();
    }

    /// <summary>
    /// A failed save only shows its dialog, and the preview is still built. Each call uses a new
    /// guid, so DocUrl is the HTTPS base URI plus documents/ plus that guid.
    /// </summary>
    private async Task SetPreview()
    {
        if (NurseTransferNote is null || TransferNoteService is null)
        {
            return;
        }
        await SaveDoc();

        var guid = Guid.NewGuid();
        var result = TransferNoteService.CreateHtml(NurseTransferNote, guid);
        if (result.IsT1)
        {
            if (DialogService is not null)
            {
                await DialogService.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler beim Laden der Daten:");
            }
            return;
        }
        DocUrl = $"{NavigationManager!.GetHttpsBaseUri()}documents/{guid}";
        _tab = "tab-2";

    }

    /// <summary>
    /// Each non-null part replaces its counterpart through a with copy, so NurseTransferNote
    /// becomes a new record holding the edits. A failed save shows a dialog but is not reported to
    /// the caller.
    /// </summary>
    private async Task SaveDoc()
    {
        if (NurseTransferNote is null || TransferNoteService is null)
        {
            return;
        }

        if (Recipient is not null)
        {
            NurseTransferNote = NurseTransferNote with { Recipient = Recipient };
        }

        if (Author is not null)
        {
            NurseTransferNote = NurseTransferNote with { Author = Author };
        }

        if (Section is not null)
        {
            NurseTransferNote = NurseTransferNote with { Section = Section };
        }


        var result = await TransferNoteService.SaveNurseTransferNoteAsync(NurseTransferNote);

        if (result.IsT1 && DialogService is not null)
        {
            await DialogService.ShowErrorAsync(result.AsT1.Text ?? "", "Fehler beim Speichern der Daten:");
        }

    }


    private string ValidationMessageResult { get; set; } = string.Empty;
    private bool IsValid { get; set; } = false;
    /// <summary>
    /// Validates the merged note, which is why callers save first. ValidationMessageResult takes
    /// FluentValidation's joined error messages, or empty when valid. With no note it returns false
    /// and changes nothing.
    /// </summary>
    private bool CheckIfDocIsComplete()
    {
        if (NurseTransferNote is null)
        {
            return false;
        }

        var validator = new NurseTransferNoteValidator();

        var result = validator.Validate(NurseTransferNote);

        if (result.IsValid)
        {
            IsValid = true;

            ValidationMessageResult = string.Empty;

            return true;
        }

        IsValid = false;

        ValidationMessageResult = result.ToString();

        return false;

    }

    private async Task SendDoc()
    {
        await SaveDoc();

        if (!CheckIfDocIsComplete())
        {
            if (DialogService is not null)
            {
                await DialogService.ShowErrorAsync("Das Dokument is nicht vollständig!");
            }
        }
    }

    /// <summary>
    /// The declaration order drives _step++ and _step--, so SendDoc comes before Preview.
    /// </summary>
    private enum FormSteps
    {
        Step1,
        Step2,
        SendDoc,
        Preview
    }
}
