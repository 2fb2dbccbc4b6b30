/*
 * Builds the request that opens a dialog from a card token and turns the reply into DialogData.
 * The constructor stores XML-escaped placeholder values for the embedded template. AnalyseResponse
 * pulls the three ids out of the reply text by regex and fails if any of them is absent.
 */
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text.RegularExpressions;

using Obnotro.Ihe.Svc.Gins.Model;

namespace Obnotro.Ihe.Svc.Gins.Requests
{
    public partial class AuthenticateDialogTemplate : HttpMessageBaseTemplate<DialogData>
    {
        /// <summary>
        /// The keys must equal the placeholder names in the template, because rendering throws on a
        /// missing key. Escaping turns characters such as &lt; and &amp; into entities, so the
        /// values cannot break the XML.
        /// </summary>
        public AuthenticateDialogTemplate(string cardToken, HerstellerInfo hersteller)
            : base("text/xml")
        {
            _data = new Dictionary<string, object>
            {
                { nameof(cardToken), SecurityElement.Escape(cardToken) },
                { "herstellerId", SecurityElement.Escape(hersteller.HerstellerId) },
                { "productId", SecurityElement.Escape(hersteller.ProductId.ToString()) }
            };
        }

        public override async Task<ValueOrError<DialogData>> AnalyseResponse(HttpResponseMessage response)
        {
            var content = await response.Content.ReadAsStringAsync();
            if (response.StatusCode != HttpStatusCode.OK)
            {
                // The body is read before the status check so that a non-200 error carries both,
                // as in "BadRequest: " followed by the body text.
                return new ErrorResponse($"{response.StatusCode}: {content}");
            }

            // The regexes scan raw text, not parsed XML. The ".+" stays within one line, so
            // each value must sit on a single line with its closing tag.
            var matchDialogId = FindDialogIdPattern().Match(content);
            var matchOrdinationId = FindOrdinationIdPattern().Match(content);
            var matchTaetigkeitsBereichId = FindTaetigkeitsBereichIdPattern().Match(content);

            // Because ".+" needs at least one character, an empty element such as
            // <dialogId></dialogId> counts as no match.
            if (!matchDialogId.Success || !matchOrdinationId.Success || !matchTaetigkeitsBereichId.Success)
            {
                return new ErrorResponse("failed to match pattern: " + content);
            }
            var data = new DialogData
            {
                DialogId = matchDialogId.Groups["value"].Value,
                OrdinationId = matchOrdinationId.Groups["value"].Value,
                TaetigkeitsBereichId = matchTaetigkeitsBereichId.Groups["value"].Value,
            };
            if (string.IsNullOrEmpty(data.DialogId))
            {
                return new ErrorResponse("Empty DialogId!");
            }
            if (string.IsNullOrEmpty(data.OrdinationId))
            {
                return new ErrorResponse("Empty OrdinationId!");
            }
            if (string.IsNullOrEmpty(data.TaetigkeitsBereichId))
            {
                return new ErrorResponse("Empty TaetigkeitsBereichId!");
            }

            return data;
        }

        [GeneratedRegex("<dialogId>(?<value>.+)<\\/dialogId>")]
        private static partial Regex FindDialogIdPattern();

        [GeneratedRegex("<ordinationId>(?<value>.+)<\\/ordinationId>")]
        private static partial Regex FindOrdinationIdPattern();

        /// <summary>
        /// Whitespace, newlines included, may sit between &lt;taetigkeitsBereich&gt; and
        /// &lt;id&gt;, and the lazy ".+?" stops at the first &lt;/id&gt;, so the id directly inside
        /// the first taetigkeitsBereich is taken.
        /// </summary>
        [GeneratedRegex("<taetigkeitsBereich>\\s*<id>(?<value>.+?)<\\/id>")]
        private static partial Regex FindTaetigkeitsBereichIdPattern();
    }
}
