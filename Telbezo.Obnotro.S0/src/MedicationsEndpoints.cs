/*
 * Exposes two POST endpoints under the "apiauth" policy. Each one wraps the posted patient data in
 * a CQContainer, attaches session info built from the caller's claims and passes the container to
 * CQService.Execute. Before executing, both fall back to the configured application when the
 * session lacks a sending application Oid. GetMedications returns the response bytes as HTML,
 * while DelegateKbs only reports success or failure.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;
using Telbezo.Obnotro.DataProviders;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.S0.Services;
using Telbezo.Obnotro.Services;

public static class MedicationsEndpoints
{
    /// <summary>
    /// Both routes share the same policy, and returning the builder lets the registration be
    /// chained from Program.
    /// </summary>
    public static IEndpointRouteBuilder MapMedicationsEndpoints(this IEndpointRouteBuilder app)
    {
        app.MapPost("/api/medications", GetMedications)
            .RequireAuthorization("apiauth");

        app.MapPost("/api/medications/kbsdelegate", DelegateKbs)
            .RequireAuthorization("apiauth");

        return app;
    }

    public record Patient(string Id, string Ssn);

    public record DelegatePatient(string Id, string Ssn, string GdaName, string GdaOid);

    public static async Task<IResult> GetMedications(
        [FromBody] Patient patient,
        HttpContext context,
        CQService cqService,
        TdSettings tdSettings
     )
    {
        // The patient Id falls back to Ssn when Id is null or empty; for example {Id:"",
        // Ssn:"123"} sends Id "123", while SocialSecurityNumber always carries Ssn.
        CQContainer req = new()
        {
            GetMedications = new GetMedicationsQuery
            {
                Patient = new PatientInfo
                {
                    Id = !string.IsNullOrEmpty(patient.Id) ? patient.Id : patient.Ssn,
                    SocialSecurityNumber = patient.Ssn
                },
            },
            Session = SessionInfoHelper.CreateSessionInfo(context.User),
        };

        // The fallback has to be set before Execute so the request always names an application,
        // and the null-conditional also covers a session with no SendingApplication at all.
        if (string.IsNullOrEmpty(req.Session.SendingApplication?.Oid))
        {
            //force priority to app default when req session does not include sending application. This happens with the cqservice api
            req.Session.SendingApplication = tdSettings.Application;
        }

        var response = await cqService.Execute(req);

        if (response.Success)
        {
            // A successful response with zero bytes yields an empty result rather than an empty
            // HTML body.
            if (response.Bytes.Length > 0)
            {
                context.Response.ContentType = "text/html";
                return TypedResults.Bytes(
                    response.Bytes.ToByteArray(),
                    "text/html; charset=utf-8"
                );
            }
            else
                return Results.Empty;
        }
        else
        {
            // Every failure maps to a bare 400, whatever the cause reported in the response.
            return Results.BadRequest();
        }
    }

    public static async Task<IResult> DelegateKbs(
        [FromBody] DelegatePatient patient,
        HttpContext context,
        CQService cqService,
        TdSettings tdSettings
     )
    {
        // The Gda realm takes name and Oid exactly as posted, and the patient Id uses the same Ssn
        // fallback as GetMedications.
        CQContainer req = new()
        {
            KbsDelegate = new KbsDelegateCommand()
            {
                Gda = new Realm { Name = patient.GdaName, Oid = patient.GdaOid },
                Patient = new PatientInfo
                {
                    Id = !string.IsNullOrEmpty(patient.Id) ? patient.Id : patient.Ssn,
                    SocialSecurityNumber = patient.Ssn
                },
            },
            Session = SessionInfoHelper.CreateSessionInfo(context.User),
        };

        if (string.IsNullOrEmpty(req.Session.SendingApplication?.Oid))
        {
            //force priority to app default when req session does not include sending application. This happens with the cqservice api
            req.Session.SendingApplication = tdSettings.Application;
        }

        var response = await cqService.Execute(req);

        // No payload is returned; callers only see 200 or 400.
        return response.Success ? Results.Ok() : Results.BadRequest();
    }
}
