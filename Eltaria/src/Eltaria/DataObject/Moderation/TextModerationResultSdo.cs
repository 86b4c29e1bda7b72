/*
 * Moderation outcome for a text: the checked text plus offensive and CopTerms lists, merged and
 * deduplicated by GetTerms; the text counts as offensive whenever the merged list is non-empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Moderation
{
    public class TextModerationResultSdo
    {
        public string Text { get; set; }
        public List<string> OffensiveTerms { get; set; }
        public List<string> CopTerms { get; set; }

        public List<string> GetTerms()
        {
            var terms = new List<string>();

            // Null or empty lists are skipped, so GetTerms also works on instances built by the
            // parameterless constructor.
            if(OffensiveTerms?.Any() == true)
            {
                terms.AddRange(OffensiveTerms);
            }

            if(CopTerms?.Any() == true)
            {
                terms.AddRange(CopTerms);
            }

            // Duplicates across both lists collapse: offensive [a, b] and cop [b] give [a, b].
            return terms.Distinct().ToList();
        }

        public TextModerationResultSdo()
        {}

        public TextModerationResultSdo(string text, List<string> offensiveTerms, List<string> copTerms)
        {
            Text = text;
            // Distinct throws on a null source, so this constructor needs both lists non-null; Ok
            // passes empty ones.
            OffensiveTerms = offensiveTerms.Distinct().ToList();
            CopTerms = copTerms.Distinct().ToList();
        }



        public static TextModerationResultSdo Ok(string text)
        {
            var offensiveTerms = new List<string>();
            var copTerms = new List<string>();

            return new TextModerationResultSdo(text, offensiveTerms, copTerms);
        }

        /// <summary>
        /// Each call rebuilds the merged list through GetTerms.
        /// </summary>
        public bool IsValid()
        {
            return !IsOffensive();
        }

        public bool IsOffensive()
        {
            return GetTerms().Any();
        }
    }
}
