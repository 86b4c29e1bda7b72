/*
 * An exception that carries no message or data; its type alone signals that the translation quota
 * was reached.
 */
using System;
namespace Eltaria.DataObject.Translation.Exceptions
{
    public class TranslationQuotaReachedException : Exception{
        public TranslationQuotaReachedException()  { }
    }
}
