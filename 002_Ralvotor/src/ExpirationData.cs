using System;

namespace Ralvotor
{
    public class ExpirationData
    {
        public DateTime ExpirationDate;
        public int ExpirationCode;

        public ExpirationData()
        {
        }
    }
}
