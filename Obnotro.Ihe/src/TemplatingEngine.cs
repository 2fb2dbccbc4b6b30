/*
 * Fills {{ key }} placeholders in a template string with values looked up by exact key.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Obnotro.Ihe
{
    public partial class TemplatingEngine
    {
        private readonly string _template;

        public TemplatingEngine(string template)
        {
            _template = template;
        }

        public string Render(IEnumerable<KeyValuePair<string, object>> data)
        {
            return Mustache().Replace(_template, m =>
            {
                var key = m.Groups["key"].Value;
                var value = data.Where(x => x.Key == key).FirstOrDefault();
                // A missing key leaves the default pair, whose Key is null, so rendering throws.
                // Values are inserted unescaped, and "{{  id }}" with two spaces is not a
                // placeholder.
                if (value.Key != key)
                {
                    throw new Exception($"Dataentry for '{key}' was not provided!");
                }

                return $"{value.Value}";
            });
        }

        [GeneratedRegex(@"{{\s?(?<key>\w+)\s?}}")]
        private static partial Regex Mustache();
    }
}
