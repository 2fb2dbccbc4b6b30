/*
 * Wraps an error message as a value whose ToString returns that text.
 */
namespace Obnotro.Ihe;

public readonly struct ErrorResponse
{
    public ErrorResponse(string text)
    {
        Text = text;
    }

    public string Text { init; get; }

    public override string ToString()
    {
        return Text;
    }
}
