/*
 * Gives a Blazor component two-way binding over three text fields of a Recipient record. Each
 * private property reads its field, or empty text when Recipient is null, and each setter swaps in
 * an updated copy and reports it to the parent.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.FluentUI.AspNetCore.Components;
using Telbezo.Obnotro.Cda.Model;


namespace Telbezo.Obnotro.S0.Features.NurseTransferNote;

public partial class RecepientComponent : ComponentBase
{
    [Parameter, EditorRequired] 
    public Recipient Recipient { get; set; } = null!;
    
    [Parameter] 
    public EventCallback<Recipient> RecipientChanged { get; set; }

    private string OrganisationName
    {
        get => Recipient?.OrganisationName ?? string.Empty;
        set
        {
            // With no recipient yet, the copy starts from three empty fields. The with-expression
            // builds a new record rather than changing the parent's instance.
            Recipient = (Recipient ?? new Recipient("", "", "")) with { OrganisationName = value };
            RecipientChanged.InvokeAsync(Recipient!);
        }
    }

    private string Name
    {
        get => Recipient?.Name ?? string.Empty;
        set
        {
            Recipient = (Recipient ?? new Recipient("", "", "")) with { Name = value };
            RecipientChanged.InvokeAsync(Recipient!);
        }
    }

    private string Brieftext
    {
        get => Recipient?.Brieftext ?? string.Empty;
        set
        {
            Recipient = (Recipient ?? new Recipient("", "", "")) with { Brieftext = value };
            RecipientChanged.InvokeAsync(Recipient!);
        }
    }
}
