// Stand-in for the national health record and e-card services (IHE SOAP, GINO, GINS) the svc and a1
// engines call; this file maps their addresses, the Ihe*.cs files hold the handlers.
namespace ObnotroServices;

/// <summary>
/// Stand-in for the national health record and e-card services the svc and a1 engines call
/// (through 005 Obnotro.Ihe): GINO card reader, GINS dialog and STS, IdP, ETS, PDQ (ZPI and
/// local), registry stored query (ITI-18 and Pharm-1), retrieve (ITI-43, MTOM), KBS contact
/// confirmations and PAP opt-out status. Answers come from SampleData; assertions are plain,
/// unsigned SAML 2.0.
///
/// Paths (host http://127.0.0.1:5080):
///  a1:  Agw = /ihe/a1 (…/ETS, …/HV3PDQ, …/zpi-ihe-ws/services/PDQSupplier_Port_Soap12, …/KBS,
///       …/PAP_GDA, …/XCA/eBefunde, …/XCA/eHealth, …/XDS/eMed), Idp = /ihe/a1/idp/sts,
///       IdpCert = /ihe/a1/idp/elgasts.
///  svc: Gino Address = /ihe (→ /ihe/gino/v2/status); GINS and the obnotro proxy at the root
///       (what Gins:Environment=Unspecified gives: /auth/1, /sts/5, /obnotro-proxy/1/…).
///  GET (?wsdl) answers only on the two IdP addresses, which the a1 status page probes.
/// </summary>
public static class Ihe
{
    public static void MapIhe(this WebApplication app)
    {
        var services = new IheServices(
            app.Services.GetRequiredService<SampleData>(),
            new IheSettings(app.Configuration),
            app.Services.GetRequiredService<ILoggerFactory>().CreateLogger("Ihe"));

        // a1: everything below the gateway address Agw, plus the two IdP addresses.
        const string a1 = "/ihe/a1";
        services.MapSoap(app, a1 + "/idp/sts", services.Idp);
        services.MapSoap(app, a1 + "/idp/elgasts", services.Idp);
        services.MapWsdl(app, a1 + "/idp/sts");
        services.MapWsdl(app, a1 + "/idp/elgasts");
        MapProxy(app, services, a1, "/XCA/eBefunde", "/XCA/eHealth", "/XDS/eMed");

        // svc: GINS and the obnotro proxy, at the root.
        services.MapGins(app, "/auth/1", services.GinsAuth);
        services.MapGins(app, "/sts/5", services.GinsSts);
        MapProxy(app, services, "/obnotro-proxy/1", "/bereiche/ECS/XCA/eBefunde", "/EHEALTH/XCA/eHealth", "/EMED/XDS/eMed");

        // svc: the card reader, Gino:Address = http://127.0.0.1:5080/ihe.
        app.MapPost("/ihe/gino/v2/status", services.GinoStatus);
    }

    private static void MapProxy(WebApplication app, IheServices services, string prefix, string befunde, string ehealth, string emed)
    {
        services.MapSoap(app, prefix + "/ETS", services.Ets);
        services.MapSoap(app, prefix + "/zpi-ihe-ws/services/PDQSupplier_Port_Soap12", r => services.Pdq(r, zpi: true));
        services.MapSoap(app, prefix + "/HV3PDQ", r => services.Pdq(r, zpi: false));
        services.MapSoap(app, prefix + "/KBS", services.Kbs);
        services.MapSoap(app, prefix + "/PAP_GDA", services.Pap);
        services.MapSoap(app, prefix + befunde, r => services.Registry(r, RegistryKind.Befunde));
        services.MapSoap(app, prefix + ehealth, r => services.Registry(r, RegistryKind.EHealth));
        services.MapSoap(app, prefix + emed, r => services.Registry(r, RegistryKind.EMed));
    }
}

/// <summary>
/// Values of the stand-in's own (the care home's) side, overridable on the command line
/// (e.g. --ihe:vpnr=123456).
/// </summary>
internal sealed class IheSettings(IConfiguration configuration)
{
    public string FacilityOid { get; } = configuration["ihe:facilityOid"] ?? "1.2.40.0.34.3.9.999";
    public string FacilityName { get; } = configuration["ihe:facilityName"] ?? "Pflegeheim Sonnenhof";
    /// <summary>Contract partner number of the care home's o-card.</summary>
    public string Vpnr { get; } = configuration["ihe:vpnr"] ?? "999999";
    /// <summary>The card in the reader: o-card, e-card or empty.</summary>
    public string Card { get; } = configuration["ihe:card"] ?? "o-card";
    /// <summary>If set, the o-card PIN the reader accepts; otherwise any non-empty PIN.</summary>
    public string Pin { get; } = configuration["ihe:pin"];
    public TimeSpan AssertionLifetime { get; } = TimeSpan.FromMinutes(int.TryParse(configuration["ihe:assertionMinutes"], out var m) ? m : 240);

    public const string HomeCommunityId = "urn:oid:1.2.40.0.34.99.1";
}

internal enum RegistryKind
{
    Befunde,
    EHealth,
    EMed,
}

/// <summary>
/// The handlers, split over the Ihe*.cs files by area.
/// </summary>
internal sealed partial class IheServices(SampleData data, IheSettings settings, ILogger logger)
{
    public void MapSoap(WebApplication app, string path, Func<SoapRequest, IResult> handler)
    {
        app.MapPost(path, async (HttpRequest request) =>
        {
            try
            {
                var soap = await SoapRequest.ReadAsync(request);
                return handler(soap);
            }
            catch (SoapFault fault)
            {
                logger.LogWarning("{path}: fault {message}", path, fault.Message);
                return IheSoap.Fault12(fault.Message, fault.Receiver);
            }
            catch (Exception e)
            {
                logger.LogError(e, "{path}", path);
                return IheSoap.Fault12(e.Message, receiver: true, status: 500);
            }
        });
    }

    public void MapGins(WebApplication app, string path, Func<SoapRequest, IResult> handler)
    {
        app.MapPost(path, async (HttpRequest request) =>
        {
            try
            {
                return handler(await SoapRequest.ReadAsync(request));
            }
            catch (SoapFault fault)
            {
                logger.LogWarning("{path}: fault {message}", path, fault.Message);
                return IheSoap.Fault11(fault.Message, fault.Receiver);
            }
            catch (Exception e)
            {
                logger.LogError(e, "{path}", path);
                return IheSoap.Fault11(e.Message, receiver: true);
            }
        });
    }

    public void MapWsdl(WebApplication app, string path) => app.MapGet(path, (HttpRequest request) => Wsdl(request));

    /// <summary>GET …?wsdl: a minimal service description (the a1 status page only checks that something answers).</summary>
    private static IResult Wsdl(HttpRequest request)
    {
        var location = $"{request.Scheme}://{request.Host}{request.PathBase}{request.Path}";
        var wsdl = $"""
            <?xml version="1.0" encoding="UTF-8"?>
            <wsdl:definitions xmlns:wsdl="http://schemas.xmlsoap.org/wsdl/" xmlns:soap12="http://schemas.xmlsoap.org/wsdl/soap12/" name="ObnotroServicesStandIn" targetNamespace="urn:obnotroservices">
              <wsdl:service name="StandIn">
                <wsdl:port name="Soap12" binding="soap12:binding">
                  <soap12:address location="{System.Security.SecurityElement.Escape(location)}"/>
                </wsdl:port>
              </wsdl:service>
            </wsdl:definitions>
            """;
        return Results.Text(wsdl, "text/xml; charset=utf-8");
    }
}
