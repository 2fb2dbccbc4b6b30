/*
 * Validates an Author: given and family names must be non-empty, AuthorId must not be the empty
 * Guid, and RoleCode must be a key of the role table.
 */
using FluentValidation;
using Telbezo.Obnotro.Cda.Model;

namespace Telbezo.Obnotro.Cda.Validators;

public class AuthorValidator : AbstractValidator<Author>
{
    public AuthorValidator()
    {
        RuleFor(x => x.RoleCode)
            .Custom(CheckIfRoleIsValid);
        RuleFor(x => x.GivenName)
            .NotEmpty()
            .WithMessage("Vorname darf nicht leer sein.");
        RuleFor(x => x.FamilyName)
            .NotEmpty()
            .WithMessage("Nachname darf nicht leer sein.");
        RuleFor(x => x.AuthorId)
            .NotEmpty()
            .WithMessage("Pfleger-GUID darf nicht leer sein.");
    }

    /// <summary>
    /// A null code matches no key and fails, as does e.g. 215.
    /// </summary>
    private void CheckIfRoleIsValid(int? roleCode, ValidationContext<Author> context)
    {
        if (GTelVoGDARolleProvider.GTelVoGDARolles.All(x => x.Key != roleCode))
        {
            context.AddFailure("Es muss eine Rolle aus der Liste gewählt werden.");
        }
    }
}
