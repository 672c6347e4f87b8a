/*
 * Serializable holder pairing an expiration date with an integer expiration code.
 */
using System;

namespace Ralvotor
{
    [Serializable]
    public class ExpirationData
    {
        public DateTime ExpirationDate;
        public int ExpirationCode;

        public ExpirationData()
        {
        }
    }
}
