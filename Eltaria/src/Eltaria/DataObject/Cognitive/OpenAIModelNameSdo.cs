/*
 * Lists model names numbered from 0; System is imported for the Obsolete marks on the first two.
 */
using System;

namespace Eltaria.DataObject.Cognitive
{
    public enum OpenAIModelNameSdo
    {
        /// <summary>
        /// Obsolete members keep their slots, so GPT4 stays at 2.
        /// </summary>
        [Obsolete]
        TextDavinci003,
        [Obsolete]
        GPT35,
        GPT4,
        GPT4_32k,
        GPT35_16K,
        GPT4_CHE,
        GPT4_FC,
        GPT4_SWE,
        GPT35_16K_CHE,
        GPT35_16K_FC,
        GPT35_16K_SWE,
        GPT4_32K_CHE,
        GPT4_32K_FC,
        GPT4_32K_SWE
    }
}
