/*
 * Two Blazor components show a person's documents fetched through CQClient queries. On its first
 * render, DocumentList first asks for KbsInfo. Depending on the answer, it shows an error, leaves
 * for the kbs page, or requests the document list, sorts it and re-renders; until then it shows a
 * progress ring. Its button for an XML entry passes that entry to the cascading tabs control's
 * AddDocumentToTab. On its first render, DocumentView requests the document as HTML bytes, caches
 * them under a new GUID key and shows an iframe whose URL ends in that key.
 */
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.Messages;
using Telbezo.Obnotro.S0.Services;

using Google.Protobuf.WellKnownTypes;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.FluentUI.AspNetCore.Components;

namespace Telbezo.Obnotro.S0.Features.DocumentsView;

/// <summary>
/// Holds the fetched list in Documents and sets DocumentsLoaded only on success, so every error or
/// redirect path leaves the loading indicator in place.
/// </summary>
public class DocumentList : ComponentBase
{
    /// <summary>
    /// Inline SVG markup for the open button; it is emitted with AddMarkupContent, so it renders as
    /// raw HTML rather than escaped text.
    /// </summary>
    const string DocumentIconSvg = "<svg xmlns=\"http://www.w3.org/2000/svg\" fill=\"none\" viewBox=\"0 0 24 24\" stroke-width=\"1.5\" stroke=\"currentColor\" style=\"height:1rem; width:1rem; margin-left: 0.1rem;place-self: center;\"><path stroke-linecap=\"round\" stroke-linejoin=\"round\" d=\"M19.5 14.25v-2.625a3.375 3.375 0 00-3.375-3.375h-1.5A1.125 1.125 0 0113.5 7.125v-1.5a3.375 3.375 0 00-3.375-3.375H8.25m0 12.75h7.5m-7.5 3H12M10.5 2.25H5.625c-.621 0-1.125.504-1.125 1.125v17.25c0 .621.504 1.125 1.125 1.125h12.75c.621 0 1.125-.504 1.125-1.125V11.25a9 9 0 00-9-9z\"></path></svg>";

    [Inject]
    CQClient? CqClient { get; set; }

    [Inject]
    NavigationManager? NavigationManager { get; set; }

    [Inject]
    IDialogService? DialogService { get; set; }

    [Inject]
    ILogger<DocumentList>? Logger { get; set; }

    /// <summary>
    /// Starts empty and is replaced as a whole once the query succeeds; the renderer reads it only
    /// when DocumentsLoaded is true.
    /// </summary>
    List<DocumentInfo> Documents { get; set; } = [];
    bool DocumentsLoaded { get; set; }

    /// <summary>
    /// Supplied by an ancestor component; when none cascades one, ShowDocument does nothing.
    /// </summary>
    [CascadingParameter] ITabsControl? tabsControl{ get; set; }

    /// <summary>
    /// Loading runs after the first render, so the progress ring is already visible during the
    /// queries; later renders go straight to the base call. If CqClient was not injected, nothing
    /// is fetched and the ring stays.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && CqClient != null)
        {
            // The result carries either a value (IsT0, read via AsT0) or an error with Text (IsT1,
            // read via AsT1). A KbsInfo with Status Created matches neither case and falls through
            // to the document query.
            switch (await CqClient.Query<GetKbsInfoQuery, KbsInfo>())
            {
                case { IsT1: true } error:
                    // Null error text becomes an empty message, so the dialog still opens with its
                    // caption.
                    DialogService?.ShowErrorAsync(error.AsT1.Text ?? "", "Fehler beim Laden der Dokumentenliste:");
                    await base.OnAfterRenderAsync(firstRender);
                    return;
                // Any KbsInfo whose Status is not Created leaves the page before the document
                // list is ever requested, so documents are only queried once a contact
                // confirmation is created.
                case { IsT0: true, AsT0.Status: not KbsStatus.Created }:
                    // Navigate to KBS page
                    if (NavigationManager != null)
                    {
                        Logger?.LogDebug("navigate to kbs");
                        // "kbs" is appended without a separator, so the target is the base string
                        // followed directly by kbs; a null or empty base skips navigation with no
                        // message.
                        var url = NavigationManager?.GetHttpsBaseUri();
                        if (!string.IsNullOrEmpty(url))
                            NavigationManager?.NavigateTo(url + "kbs");
                    }
                    else
                    {
                        // Reached only when no NavigationManager was injected, so the user gets a
                        // message instead of the redirect.
                        DialogService?.ShowErrorAsync("Es besteht keine Kontaktbestätigung für diese Person!");
                    }
                    await base.OnAfterRenderAsync(firstRender);
                    return;
            }

            // Each early return below leaves DocumentsLoaded false.
            switch (await CqClient.Query<FindDocumentsQuery, DocumentInfoList>())
            {
                case var list  when list.IsT1:
                    DialogService?.ShowErrorAsync(list.AsT1.Text ?? "", "Fehler beim Laden der Dokumentenliste:");
                    await base.OnAfterRenderAsync(firstRender);
                    return;
                case var list when list.IsT0:
                    // Sort key 0 puts undated entries and medication, vaccination-pass and
                    // immunisation-status entries ahead of all others (key 1); within each group
                    // later dates come first. Example: undated A, medication list B, ordinary
                    // older C and ordinary newer D give A and B first, then D, then C.
                    Documents = list.AsT0.Entries
                        .OrderBy(x => x switch {
                            { Date: null }   => 0,
                            _ when (x.Institution?.Contains("e-Medikation") ?? false) || x.Title == "Medikationsliste" => 0,
                            { Institution: not null } when x.Institution.Contains("e-Impfpass") => 0,
                            { Title: not null }      when x.Title.StartsWith("Immunisierungsstatus") => 0,
                            _ => 1
                        })
                        .ThenByDescending(x => x.Date)
                        .ToList();
                    // Set only after Documents holds the sorted list, so a render never sees the
                    // flag without the data.
                    DocumentsLoaded = true;
                    break;
            }
            // Needed because changes made in OnAfterRenderAsync do not cause another render by
            // themselves; this swaps the progress ring for the list.
            StateHasChanged();
        }

        await base.OnAfterRenderAsync(firstRender);
    }

    /// <summary>
    /// A missing document or tabs control turns a click into a no-op.
    /// </summary>
    async Task ShowDocument(DocumentInfo doc)
    {
        if (doc == null || tabsControl == null)
        {
            return;
        }
        await tabsControl.AddDocumentToTab(doc);
    }

    /// <summary>
    /// Sequence numbers are fixed literals, one per source position, so the diff can match frames
    /// across renders; the loop reuses the same numbers for every document. New frames need numbers
    /// not used elsewhere in this method.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "style", "display:grid; grid-template: 1fr 1fr;");
        builder.OpenElement(4, "div");

        // A loaded but empty list renders only the scroll container, with no entries and no
        // message.
        if (DocumentsLoaded)
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "style", "height: max(calc(100vh - 11rem), var(--global-min-height) - 11rem); overflow: auto; padding: 0.5rem;");

            if (Documents != null && Documents.Count > 0)
            {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "style", "display: grid; grid-template-columns: 1fr;");

                // Each entry becomes a two-column row, with text details on the left and a 4rem
                // action column on the right, followed by a divider.
                foreach (var doc in Documents)
                {
                    builder.OpenElement(9, "div");
                    builder.OpenElement(10, "div");
                    builder.AddAttribute(11, "style", "display: grid; grid-template-columns: 1fr 4rem");

                    builder.OpenElement(12, "div");
                    builder.AddAttribute(13, "class", "doc-list-line");

                    builder.OpenElement(14, "label");
                    builder.AddAttribute(15, "class", "one-line-overflow");
                    builder.AddAttribute(16, "style", "font-weight:500");
                    builder.AddContent(17, doc.Title);
                    builder.CloseElement();
                    builder.AddMarkupContent(18, "\r\n                                            ");

                    builder.OpenElement(19, "div");
                    builder.AddAttribute(20, "style", "display:grid; grid-template-columns:1fr;");

                    builder.OpenElement(21, "label");
                    builder.AddAttribute(22, "class", "one-line-overflow");
                    builder.AddAttribute(23, "style", "font-size:medium");
                    // The timestamp is converted to local time and printed as a short date in the
                    // current culture; a missing Date yields empty content.
                    builder.AddContent(24, doc.Date?.ToDateTime().ToLocalTime().Date.ToShortDateString());
                    builder.CloseElement();
                    builder.AddMarkupContent(25, "\r\n                                                ");

                    builder.OpenElement(26, "label");
                    builder.AddAttribute(27, "class", "one-line-overflow");
                    builder.AddAttribute(28, "style", "font-size:medium");
                    builder.AddContent(29, doc.Institution);
                    builder.CloseElement();
                    builder.AddMarkupContent(30, "\r\n                                                ");

                    builder.OpenElement(31, "label");
                    builder.AddAttribute(32, "class", "one-line-overflow");
                    builder.AddAttribute(33, "style", "font-size:medium");
                    builder.AddContent(34, doc.Author);
                    builder.CloseElement();

                    builder.CloseElement();
                    builder.AddMarkupContent(35, "\r\n\r\n                                            ");
                    builder.AddMarkupContent(36, "<div style=\"display:flex; flex-direction:column;\"><div style=\"display:grid; grid-column-gap:1rem; grid-template-columns: 1fr 1fr;\"></div></div>");
                    builder.CloseElement();

                    // Only entries whose MIME type is text/xml, in any letter case, get an open
                    // button; all others, including a null MimeType, just print the type.
                    if (string.Equals(doc.MimeType, "text/xml", StringComparison.OrdinalIgnoreCase))
                    {
                        builder.OpenElement(37, "div");
                        builder.AddAttribute(38, "style", "display:flex");
                        builder.OpenComponent<FluentButton>(39);
                        builder.AddComponentParameter(40, "Style", "place-self:center;");
                        // The lambda captures this iteration's doc, so each button opens its own
                        // entry.
                        builder.AddComponentParameter(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowDocument(doc)));
                        builder.AddAttribute(42, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(43, DocumentIconSvg)));
                        builder.CloseComponent();
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(44, "p");
                        builder.AddContent(45, doc.MimeType);
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                    builder.AddMarkupContent(46, "\r\n                                    ");
                    builder.OpenComponent<FluentDivider>(47);
                    builder.AddComponentParameter(48, "Style", "margin-bottom:0.3rem;");
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            builder.CloseElement();
        }
        else
        {
            // Stays visible until DocumentsLoaded turns true, including indefinitely after a
            // failed query.
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "style", "height: max(calc(100vh - 11rem), var(--global-min-height) - 11rem);");
            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "loading-indicator-container");
            builder.OpenComponent<FluentProgressRing>(53);
            builder.CloseComponent();
            builder.AddMarkupContent(54, "\r\n                        ");
            builder.AddMarkupContent(55, "<label>Lade die Dokumentenliste von Obnotro ...</label>");
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}

/// <summary>
/// Shows one document in an iframe; DocUrl and Error together choose between loading text, failure
/// text and the iframe.
/// </summary>
public class DocumentView : ComponentBase
{
    /// <summary>
    /// Set by the parent; although the property is declared non-null, both lifecycle methods still
    /// check it for null.
    /// </summary>
    [Parameter]
    public DocumentInfo Document { get; set; } = null!;

    [Inject]
    CQClient? CqClient { get; set; }

    [Inject]
    IMemoryCache? Cache { get; set; }

    [Inject]
    NavigationManager? NavigationManager { get; set; }

    [Inject]
    IDialogService? DialogService { get; set; }

    /// <summary>
    /// Empty until the document bytes are cached; a non-empty value switches the render to the
    /// iframe.
    /// </summary>
    string DocUrl { get; set; } = string.Empty;
    /// <summary>
    /// Separates a failed load from one still running, since DocUrl is empty in both cases.
    /// </summary>
    bool Error { get; set; } = false;

    /// <summary>
    /// Fetches once, after the first render, so the loading label is visible in the meantime.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && CqClient != null && Document != null)
        {
            // Requests text/html regardless of the MimeType the list reported, identifying the
            // document only by UniqueId.
            switch (await CqClient.Query<GetDocumentQuery, byte[]>(q =>
            {
                q.MimeType = "text/html";
                q.UniqueId = Document.UniqueId;
            }))
            {
                case { IsT1: true } error:
                    DialogService?.ShowErrorAsync(error.AsT1.Text ?? "", "Fehler beim Laden:");
                    Error = true;
                    DocUrl = string.Empty;
                    StateHasChanged();
                    await base.OnAfterRenderAsync(firstRender);
                    return;
                case { IsT0: true } result:
                    // A fresh GUID per load gives each view its own cache entry, so two tabs
                    // showing the same document do not share a key.
                    var key = $"{Guid.NewGuid()}";
                    Cache?.SetDocument(key, result.AsT0);   
                    // The URL's last segment is the cache key. If NavigationManager is missing,
                    // the null base concatenates as empty text, leaving a relative documents/
                    // path.
                    DocUrl = NavigationManager?.GetHttpsBaseUri() + "documents/" + key;
                    break;
            }
            // Re-renders so the iframe replaces the loading label.
            StateHasChanged();
        }

        await base.OnAfterRenderAsync(firstRender);
    }

    /// <summary>
    /// Renders nothing at all when no Document was passed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Document == null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "height: max(calc(100vh - 11rem), var(--global-min-height) - 11rem); padding:0.1rem;");

        if (string.IsNullOrEmpty(DocUrl))
        {
            if (!Error)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "loading-indicator-container");
                builder.OpenComponent<FluentProgressRing>(4);
                builder.CloseComponent();
                builder.AddMarkupContent(5, "\r\n                    ");
                builder.OpenElement(6, "label");
                builder.AddContent(7, "Lade das Dokument: ");
                builder.AddContent(8, Document.Title);
                builder.AddContent(9, " ...");
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "loading-indicator-container");
                builder.OpenElement(12, "label");
                builder.AddContent(13, "Dokument: ");
                builder.AddContent(14, Document.Title);
                builder.AddContent(15, " konnte nicht geladen werden!");
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        else
        {
            // The iframe fills its container, whose height is the viewport minus 11rem, bounded
            // below by the global minimum height.
            builder.OpenElement(16, "iframe");
            builder.AddAttribute(17, "src", DocUrl);
            builder.AddAttribute(18, "style", "height: 100%; width: 100%;");
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
