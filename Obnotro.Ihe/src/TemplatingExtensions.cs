/*
 * Finds an embedded XML template in this assembly and renders it with a set of data through
 * TemplatingEngine, reading the resource as UTF-8.
 */
using System.Text;

namespace Obnotro.Ihe
{
    public static class TemplatingExtensions
    {
        public static string RenderRaw<T>(this IHttpMessageTemplate<T> template)
        {
            var type = template.GetType();
            // The resource name is the template type's full name plus ".xml", for example
            // "Obnotro.Ihe.Svc.Gins.Requests.AuthenticateDialogTemplate.xml", and it is looked up
            // only in this assembly.
            var name = type.Namespace + "." + type.Name + ".xml";
            using var st = typeof(TemplatingExtensions).Assembly.GetManifestResourceStream(name);
            if (st == null)
            {
                throw new Exception("Failed to read template. Check namingconvertion of embedded ressource!");
            }

            var data = template.GetData();
            return RenderRaw((st, data));
        }

        public static string RenderRaw(this (string Path, Dictionary<string, object> Data) tuple)
        {
            using var st = typeof(TemplatingExtensions).Assembly.GetManifestResourceStream(tuple.Path);
            if (st == null)
            {
                throw new Exception("Failed to read template. " + tuple.Path);
            }

            return RenderRaw((st, tuple.Data));
        }

        /// <summary>
        /// Disposing the reader also closes the template stream, once rendering has finished.
        /// </summary>
        public static string RenderRaw(this (Stream Template, IEnumerable<KeyValuePair<string, object>> Data) tuple)
        {
            using var reader = new StreamReader(tuple.Template, Encoding.UTF8);
            var template = new TemplatingEngine(reader.ReadToEnd());
            return template.Render(tuple.Data);
        }
    }
}
