/*
 * Requires all six parts of a nurse transfer note to be present, and applies AuthorValidator to a
 * non-null Author; the other parts are not checked inside.
 */
using FluentValidation;
using Telbezo.Obnotro.Cda.Model;

namespace Telbezo.Obnotro.Cda.Validators;

public class NurseTransferNoteValidator : AbstractValidator<NurseTransferNote>
{
    public NurseTransferNoteValidator()
    {
        RuleFor(x => x.Author)
            .NotNull()
            .SetValidator(new AuthorValidator());

        RuleFor(x => x.Recipient)
            .NotNull();

        RuleFor(x => x.Organization)
            .NotNull();

        RuleFor(x => x.Section)
            .NotNull();

        RuleFor(x => x.Document)
            .NotNull();

        RuleFor(x => x.Patient)
            .NotNull();
    }
}
