/*
 * Carries one forecaster's identifier, full name and score, with the score held as a string.
 */
using System;

namespace Eltaria.DataObject.Prognostic
{
    public class ForecasterSdo
    {
        public Guid Id { get; set; }
        public string FullName { get; set; }
        public string Score { get; set; }
    }
}
