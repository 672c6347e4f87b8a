using System;

namespace Ralvotor.Solnonex.Data
{
    public enum LinkCondition
    {
        Normal
    }

    /// <summary>
    /// A card that pairs with a partner card at another site (T1, Xtend).
    /// </summary>
    public interface ILinkable
    {
        bool CreateLink(ILinkable linkPartner);
        bool RemoveLink();
        ILinkable Link { get; set; }
        LinkCondition Condition { get; set; }
        SolnonexObject LinkContext { get; }
        Ralvotor.Solnonex.Alerts.SolnonexAlertDictionary LinkAlerts { get; }
    }
}
