/*
 * Serializable pair of counts: clients authorized and the maximum allowed.
 */
using System;

namespace Ralvotor
{
    [Serializable]
    public class Clients
    {
     public ushort AuthorizedClients;
     public ushort MaxClients;

        public Clients()
        {
        }
    }
}
