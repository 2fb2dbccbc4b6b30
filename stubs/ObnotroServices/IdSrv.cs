// Stand-in for the sign-in service (an OpenID Connect token server) that the program's API trusts:
// 006's "Bearer" scheme has Authority = IdSrv:Endpoint (here http://127.0.0.1:5080/idsrv),
// Audience "elgaapi" and MapInboundClaims = false. It serves the discovery document, its signing
// key (an RSA key made at start, kept in memory only) and a token endpoint that issues RS256 access
// tokens carrying the claims the API reads (SessionInfoHelper: pfleger_id, family_name,
// given_name, role, app, app_oid, org, org_oid, session_id).
// It is a stand-in for tries and tests: it checks no client secret, password or grant, and signs
// whatever values of those claims the form gives.
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;

namespace ObnotroServices;

public static class IdSrv
{
    /// <summary>The path the service lives under; IdSrv:Endpoint = http://127.0.0.1:5080/idsrv.</summary>
    public const string PathBase = "/idsrv";

    public const string Audience = "elgaapi";
    public static readonly TimeSpan Lifetime = TimeSpan.FromHours(1);

    // Defaults from the shared sample data (nurse 1, tenant and application of the care home).
    private static readonly Dictionary<string, string> Defaults = new()
    {
        ["org"] = "Pflegeheim Sonnenhof",
        ["org_oid"] = "1.2.40.0.34.3.9.999",
        ["app"] = "Program",
        ["app_oid"] = "1.2.40.0.34.3.9.999.1",
        ["pfleger_id"] = "1",
        ["family_name"] = "Huber",
        ["given_name"] = "Anna",
    };

    // Further form fields taken over as claims when given.
    private static readonly string[] Optional = ["role"];

    private static readonly RSA Rsa = RSA.Create(2048);
    private static readonly RsaSecurityKey Key = new(Rsa) { KeyId = Base64UrlEncoder.Encode(SHA256.HashData(Rsa.ExportRSAPublicKey())).Substring(0, 16) };

    public static IEndpointRouteBuilder MapIdSrv(this IEndpointRouteBuilder app)
    {
        var group = app.MapGroup(PathBase);
        group.MapGet("/.well-known/openid-configuration", Discovery);
        group.MapGet("/.well-known/openid-configuration/jwks", Jwks);
        group.MapPost("/connect/token", Token).DisableAntiforgery();
        return app;
    }

    /// <summary>
    /// The issuer: configuration "IdSrv:Issuer" when set, else this request's scheme, host and
    /// path base + /idsrv (so it equals the Authority the API was given when it asks the same address).
    /// </summary>
    private static string Issuer(HttpRequest request)
    {
        var configured = request.HttpContext.RequestServices.GetRequiredService<IConfiguration>()["IdSrv:Issuer"];
        return !string.IsNullOrEmpty(configured)
            ? configured.TrimEnd('/')
            : $"{request.Scheme}://{request.Host}{request.PathBase}{PathBase}";
    }

    private static IResult Discovery(HttpRequest request)
    {
        var issuer = Issuer(request);
        return Results.Json(new Dictionary<string, object>
        {
            ["issuer"] = issuer,
            ["jwks_uri"] = issuer + "/.well-known/openid-configuration/jwks",
            ["token_endpoint"] = issuer + "/connect/token",
            ["grant_types_supported"] = new[] { "client_credentials", "password" },
            ["token_endpoint_auth_methods_supported"] = new[] { "client_secret_post", "client_secret_basic" },
            ["scopes_supported"] = new[] { Audience },
            ["response_types_supported"] = new[] { "token" },
            ["subject_types_supported"] = new[] { "public" },
            ["id_token_signing_alg_values_supported"] = new[] { SecurityAlgorithms.RsaSha256 },
            ["claims_supported"] = Defaults.Keys.Concat(Optional).Concat(["session_id"]).Distinct().ToArray(),
        });
    }

    /// <summary>The public half of the signing key as a JSON Web Key Set.</summary>
    private static IResult Jwks()
    {
        var parameters = Rsa.ExportParameters(false);
        return Results.Json(new
        {
            keys = new[]
            {
                new Dictionary<string, string>
                {
                    ["kty"] = "RSA",
                    ["use"] = "sig",
                    ["alg"] = SecurityAlgorithms.RsaSha256,
                    ["kid"] = Key.KeyId,
                    ["n"] = Base64UrlEncoder.Encode(parameters.Modulus),
                    ["e"] = Base64UrlEncoder.Encode(parameters.Exponent),
                },
            },
        });
    }

    /// <summary>
    /// POST /connect/token (application/x-www-form-urlencoded, e.g. grant_type=client_credentials
    /// &amp;client_id=…&amp;org_oid=…): an access token for audience "elgaapi", valid one hour. Claims
    /// come from the form fields of the same name, else the sample defaults; session_id defaults to
    /// a new GUID. Secrets are not checked (stand-in).
    /// </summary>
    private static async Task<IResult> Token(HttpRequest request)
    {
        if (!request.HasFormContentType)
            return Results.Json(new { error = "invalid_request", error_description = "Expected a form post (application/x-www-form-urlencoded)." }, statusCode: 400);
        var form = await request.ReadFormAsync(request.HttpContext.RequestAborted);
        string Field(string name) => form.TryGetValue(name, out var v) && !string.IsNullOrWhiteSpace(v) ? v.ToString().Trim() : null;

        var claims = new List<Claim>();
        foreach (var (type, fallback) in Defaults) claims.Add(new Claim(type, Field(type) ?? fallback));

        claims.Add(new Claim("session_id", Field("session_id") ?? Guid.NewGuid().ToString()));
        foreach (var type in Optional)
            if (Field(type) is { } value) claims.Add(new Claim(type, value));

        var now = DateTime.UtcNow;
        var handler = new JwtSecurityTokenHandler { SetDefaultTimesOnTokenCreation = false };
        handler.OutboundClaimTypeMap.Clear();   // keep the short claim names as they are
        var token = handler.CreateJwtSecurityToken(new SecurityTokenDescriptor
        {
            Issuer = Issuer(request),
            Audience = Audience,
            Subject = new ClaimsIdentity(claims),
            IssuedAt = now,
            NotBefore = now,
            Expires = now + Lifetime,
            SigningCredentials = new SigningCredentials(Key, SecurityAlgorithms.RsaSha256),
        });

        return Results.Json(new
        {
            access_token = handler.WriteToken(token),
            token_type = "Bearer",
            expires_in = (int)Lifetime.TotalSeconds,
            scope = Audience,
        });
    }
}
