using System.Linq;
using System.Text.RegularExpressions;

namespace Pridavex.Commons.VSA.Utility
{
    /// <summary>
    /// Translates the marked strings of a piece of markup: "@~text~@" and "@{text}" become the
    /// translation of "text", all of them in one batch.
    /// </summary>
    public class MarkupXlator
    {
        private static readonly Regex token = new Regex(@"@~(.*?)~@|@\{(.*?)\}", RegexOptions.Singleline);
        private readonly IBatchXlator xlator;

        public MarkupXlator(IBatchXlator xlator)
        {
            this.xlator = xlator;
        }

        public string Transform(string markup)
        {
            if (string.IsNullOrEmpty(markup))
                return markup;
            var matches = token.Matches(markup).Cast<Match>().ToList();
            if (matches.Count == 0)
                return markup;
            var translations = xlator.Translate(matches
                .Select(m => new XlateRequest { BaseStr = BaseStringOf(m) })
                .ToList());
            var index = 0;
            return token.Replace(markup, m => translations[index++]);
        }

        private static string BaseStringOf(Match match)
        {
            return match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value;
        }
    }
}
