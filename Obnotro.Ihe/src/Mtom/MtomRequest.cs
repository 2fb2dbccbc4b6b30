/*
 * Renders the MtomRequest.txt template around a SOAP message. The one-argument overload makes a
 * fresh MIMEBoundary_ plus GUID boundary and returns it together with the rendered text.
 */
namespace Obnotro.Ihe.Mtom;

public class MtomRequest
{
    public static string GetRequest(string message, string boundaryId)
    {

        var data = new Dictionary<string, dynamic?>
        {
            { "message", message },
            { "boundaryId", boundaryId }
        };

        return ("Obnotro.Ihe.Mtom.MtomRequest.txt", data).RenderRaw();
    }

    public static (string,string) GetRequest(string message)
    {
        var boundaryId = $"MIMEBoundary_{Guid.NewGuid()}";
        return (GetRequest(message, boundaryId), boundaryId);
    }
}
