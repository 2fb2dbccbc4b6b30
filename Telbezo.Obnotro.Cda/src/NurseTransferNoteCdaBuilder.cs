/*
 * Renders a nurse transfer note into CDA XML text with Scriban templates embedded in the assembly.
 * The constructor loads the main template source once. Each Build call first rewrites the
 * section's Risiken text, then exposes the note's members and the static helpers of
 * CustomScribanFunctions as template globals. Included sub-templates are resolved by name through
 * TemplateLoader, which maps a fixed set of names to embedded resources. The helpers escape free
 * text and turn its line breaks into <br/> elements.
 */
using System.Globalization;
using System.Reflection;
using Telbezo.Obnotro.Cda.Model;
using Scriban;
using Scriban.Parsing;
using Scriban.Runtime;
using Scriban.Functions;

namespace Telbezo.Obnotro.Cda;

internal class CustomScribanFunctions
{
    public static string DatetimeToCda(DateTime datetime)
    {
        // The offset part prints with a colon, e.g. +01:00, and Replace strips it to +0100, after
        // fourteen date and time digits.
        return datetime.ToString("yyyyMMddHHmmsszzzz", DateTimeFormatInfo.CurrentInfo).Replace(":", "");
    }


    public static string DateToCda(DateTime datetime)
    {
        return datetime.ToString("yyyyMMdd");
    }

    /// <summary>
    /// Escaping runs before the line-break conversion, so the inserted &lt;br/&gt; tags are not
    /// themselves escaped.
    /// </summary>
    public static string XmlEscape(string input)
    {
        var sanitized = System.Security.SecurityElement.Escape(input) ?? string.Empty;

        return NewLineAsBr(sanitized);
    }

    /// <summary>
    /// The headings are wrapped in bold italic content elements after escaping. This works because
    /// neither heading holds a character that Escape changes. These are the same headings that
    /// Build prepends to Risiken.
    /// </summary>
    public static string RisikenToCda(string risiken)
    {
        var sanitized = System.Security.SecurityElement.Escape(risiken) ?? string.Empty;

        return NewLineAsBr(sanitized
            .Replace("Risiken:", "<content styleCode=\"bold italics\">Risiken:</content>")
            .Replace("Risikodiagnosen:", "<content styleCode=\"bold italics\">Risikodiagnosen:</content>"));
    }

    /// <summary>
    /// Throws KeyNotFoundException for a code that is not in the table; AuthorValidator reports
    /// such codes as failures.
    /// </summary>
    public static string GetAuthorRoleName(int roleCode)
    {
        return GTelVoGDARolleProvider.GTelVoGDARolles[roleCode];
    }

    public static string AddressToCda(Address address)
    {
        return address.ToCdaAddress();
    }

    private static string NewLineAsBr(string input)
    {
        var modified = input;
        if (!string.IsNullOrEmpty(modified))
        {
            // Matches \n, \r\n or a lone \r, each as one break, e.g. "a\r\nb" becomes "a<br/>b",
            // not two tags.
            modified = System.Text.RegularExpressions.Regex.Replace(modified, @"\n|\r\n?", "<br/>");
        }

        return modified;
    }
}

public class NurseTransferNoteCdaBuilder
{
    /// <summary>
    /// Stays empty if the resource is missing, and Build then parses an empty template.
    /// </summary>
    private readonly string _template;

    public NurseTransferNoteCdaBuilder()
    {
        _template = string.Empty;
        using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Telbezo.Obnotro.Cda.Templates.NurseTransferNote.scriban-cs");
        if (stream != null)
        {
            using var reader = new StreamReader(stream);
            _template = reader.ReadToEnd();
        }
    }

    /// <summary>
    /// Records are immutable, so the rewritten Risiken is carried in copies made with
    /// with-expressions, and the caller's note is left unchanged.
    /// </summary>
    public string Build(NurseTransferNote content)
    {
        var risiken = content.Section.Risiken;

        // A non-empty Risiken gets a "Risiken:" heading line; null or empty becomes "".
        content = content with
        {
            Section = content.Section with
            {
                Risiken = string.IsNullOrEmpty(risiken)
                    ? string.Empty
                    : "Risiken:" + Environment.NewLine + risiken
            }
        };

        // Picks diagnosis keywords containing "Risiko" or "Gefahr" (case-sensitive) and appends
        // them under a heading. For example, Risiken "Sturz" plus a diagnosis "Sturzgefahr" gives
        // the lines "Risiken:", "Sturz", "Risikodiagnosen:", "Sturzgefahr". The query is lazy and
        // runs twice.
        var risikodiagnosen = content.Section.Pflegediagnosen?.Where(x => x.Stichwort.Contains("Risiko") || x.Stichwort.Contains("Gefahr")).Select(x => x.Stichwort);
        if (risikodiagnosen is not null && risikodiagnosen.Any())
        {
            var neu = "Risikodiagnosen:" + Environment.NewLine + string.Join(Environment.NewLine, risikodiagnosen);
            content = content with
            {
                Section = content.Section with
                {
                    Risiken = string.IsNullOrEmpty(content.Section.Risiken)
                        ? neu
                        : content.Section.Risiken + Environment.NewLine + neu
                }
            };
        }

        var template = Template.Parse(_template);

        var context = new TemplateContext
        {
            TemplateLoader = new TemplateLoader()
        };

        // Import(typeof(...)) exposes the public static methods and Import(content) exposes the
        // note's properties; Scriban's default renamer makes them snake_case, e.g.
        // datetime_to_cda.
        var scriptObject = new ScriptObject();
        scriptObject.Import(typeof(CustomScribanFunctions));
        scriptObject.Import(content);
        context.PushGlobal(scriptObject);

        return template.Render(context);
    }
}

/// <summary>
/// GetPath returns the include name unchanged, so Load switches on the name written in the
/// template. An unknown name yields empty text and renders nothing rather than failing.
/// </summary>
internal class TemplateLoader : ITemplateLoader
{
    public string GetPath(TemplateContext context, SourceSpan callerSpan, string templateName)
    {
        return templateName;
    }

    public string Load(TemplateContext context, SourceSpan callerSpan, string templatePath)
    {
        return templatePath switch
        {
            "PatientTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.Patient.scriban-cs"),
            "AuthorTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.Author.scriban-cs"),
            "CustodianTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.Custodian.scriban-cs"),
            "InformationRecipientTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.InformationRecipient.scriban-cs"),
            "LegalAuthenticatorTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.LegalAuthenticator.scriban-cs"),
            "ParticipantAnsprechpartnerTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.ParticipantAnsprechpartner.scriban-cs"),
            "ParticipantHausarztTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.ParticipantHausarzt.scriban-cs"),
            "ParticipantVertrauenspersonTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.ParticipantVertrauensperson.scriban-cs"),
            "ComponentOfTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.ComponentOf.scriban-cs"),
            "ComponentTemplate" => LoadEmbeddedResource("Telbezo.Obnotro.Cda.Templates.Component.scriban-cs"),
            _ => string.Empty
        };
    }

    /// <summary>
    /// Wraps the synchronous load in a completed ValueTask for Scriban's async rendering.
    /// </summary>
    public ValueTask<string> LoadAsync(TemplateContext context, SourceSpan callerSpan, string templatePath)
    {
        return ValueTask.FromResult(Load(context, callerSpan, templatePath));
    }

    /// <summary>
    /// Returns "" when no resource with that manifest name exists.
    /// </summary>
    private string LoadEmbeddedResource(string name)
    {
        string result = string.Empty;
        using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
        if (stream != null)
        {
            using var reader = new StreamReader(stream);
            result = reader.ReadToEnd();
        }
        return result;
    }
}
