/*
 * Checks the app's embedded string resources. Each generated resource class in the strings
 * namespace must give a text for the invariant culture, and a French UI culture must replace a
 * neutral text. One MyApps label must point at the categories title, and every CoreErrorCode value
 * must map to a text through EnumCodes.
 */
using System.Globalization;
using System.Linq;
using System.Resources;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.EmbeddedResources;
using Xunit;

namespace Eltaria.Tests
{
    public class EmbeddedResourcesTests
    {
        [Fact]
        public void EveryResourceSet_LoadsItsNeutralTexts_AndCultureTextsOverrideThem()
        {
            var saved = CultureInfo.CurrentUICulture;
            try
            {
                // The UI culture is changed for the running thread, which is why the saved culture
                // is put back in finally so that later code does not read French texts.
                CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
                Assert.False(string.IsNullOrEmpty(Access.TxtAccessButton));

                // Reflection picks each class in the strings namespace that exposes a static
                // ResourceManager property, and at least 60 of them are expected.
                var sets = typeof(Access).Assembly.GetTypes()
                    .Where(t => t.Namespace == "Eltaria.Mobile.EmbeddedResources.Strings")
                    .Select(t => t.GetProperty("ResourceManager")?.GetValue(null) as ResourceManager)
                    .Where(rm => rm != null).ToList();
                Assert.True(sets.Count >= 60);
                foreach (var rm in sets)
                {
                    // createIfNotExists loads the neutral set and tryParents false keeps it from
                    // falling back. The first entry's key stands for the whole set, and the base
                    // name labels any failure.
                    var entry = rm.GetResourceSet(CultureInfo.InvariantCulture, true, false).Cast<System.Collections.DictionaryEntry>().First();
                    Assert.False(string.IsNullOrEmpty(rm.GetString((string)entry.Key)), rm.BaseName);
                }

                var neutral = ChatStrings.TxtConversationsLabel;
                CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
                // The same property read under fr-FR must differ from the neutral text and still
                // be non-empty.
                Assert.NotEqual(neutral, ChatStrings.TxtConversationsLabel);
                Assert.False(string.IsNullOrEmpty(ChatStrings.TxtConversationsLabel));
            }
            finally
            {
                CultureInfo.CurrentUICulture = saved;
            }
        }

        [Fact]
        public void MyAppsCategoriesLabel_IsTheCategoriesTitle_NotTheNoAppsText()
        {
            Assert.Equal(MyApps.TxtCategoriesTitle, MyApps.TxtCategories);
            Assert.NotEqual(MyApps.TxtNoAppsLabel, MyApps.TxtCategories);
        }

        [Fact]
        public void EveryCoreErrorCode_HasAText_ElseItsToastIsDropped()
        {
            Assert.Empty(Enum.GetValues<CoreErrorCode>().Where(code => string.IsNullOrEmpty(EnumCodes.GetCoreError(code))));
        }
    }
}
