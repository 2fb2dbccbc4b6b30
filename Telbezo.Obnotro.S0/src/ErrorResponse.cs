/*
 * Holds one error message text, which defaults to empty rather than null.
 */
namespace Telbezo.Obnotro.S0;

public class ErrorResponse
{
    public string Text { get; set; } = string.Empty;
}
