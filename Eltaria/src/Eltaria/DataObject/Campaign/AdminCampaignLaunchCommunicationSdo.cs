using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Campaign;

/// <summary>
/// Contenus de la notification liée au lancement de campagne.
/// </summary>
public class AdminCampaignLaunchCommunicationItemSdo
{
    public AdminCampaignLaunchCommunicationItemSdo()
    {

    }

    public AdminCampaignLaunchCommunicationItemSdo(SocialNetworkNameSdo network)
    {
        Network = network;
    }

    public SocialNetworkNameSdo Network { get; set; }
    public string? Text { get; set; }

    /// <summary>
    /// Once IsSent is true, UpdateFrom never removes the item.
    /// </summary>
    public bool CanBeEditedByUser() => !IsSent;


    // présents en lecture comme en écriture

    public bool IsSent { get; set; }
    public DateTime? SendDate { get; set; }

    /// <summary>
    /// Called when a worker sends: marks the item as sent, stamps the UTC time and keeps the exact
    /// text that was sent.
    /// </summary>
    public void UpdateOnWorkerSend(string textSent)
    {
        IsSent = true;
        SendDate = DateTime.UtcNow;
        Text = textSent;
    }


}

/// <summary>
/// Type-safe serialized en JSON dans campaign.LaunchCommunication.
/// Permet les MAJ à partir de l'admin, qui sert de formulaire d'insertion,
/// puis les sends à partir des workers.
/// </summary>
public class AdminCampaignLaunchCommunicationSdo
{
    public AdminCampaignLaunchCommunicationSdo()
    {
    }

    /// <summary>
    /// Copie avec ajouts / supressions en fonction du contenu du 
    /// formulaire.
    /// </summary>
    public AdminCampaignLaunchCommunicationSdo UpdateFrom(AdminCampaignEditSdo adminCampaignEdit)
    {
        this.NetworksText = adminCampaignEdit.LaunchCommunicationNetworksText;

        // A null LaunchCommunicationNetworks list is treated as empty, so every unsent item gets
        // dropped.
        var newPushedToNetworks = adminCampaignEdit.LaunchCommunicationNetworks.Safe().ToList();
        // Copying into a new List makes a null PushedToNetworks safe and lets the items be added
        // below.
        this.PushedToNetworks = this.PushedToNetworks.Safe().ToList();

        this.PushedToNetworks = this.PushedToNetworks
            .Select(p =>
            {
                // Sent items are always kept, even if the network was unticked in the form, so the
                // send record is never lost.
                if (!p.CanBeEditedByUser()) return p;
                // Unsent items whose network is no longer selected are dropped here and filtered
                // out below.
                if (!newPushedToNetworks.Contains(p.Network)) return null;
                return p;
            })
            .Where(p => p != null)
            .ToList()!;

        // Adds one new unsent item for each selected network not yet present; a network listed
        // twice in the form still gets only one item.
        foreach (var newNetwork in newPushedToNetworks)
        {
            if (!this.PushedToNetworks.Any(it => it.Network == newNetwork))
            {
                var item = new AdminCampaignLaunchCommunicationItemSdo(newNetwork);
                this.PushedToNetworks.Add(item);
            }
        }

        // Returns this same instance, changed in place, not a copy.
        return this;
    }

    /// <summary>
    /// Utilisé à l'écriture comme à la lecture.
    /// </summary>
    public List<AdminCampaignLaunchCommunicationItemSdo> PushedToNetworks { get; set; }
    /// <summary>
    /// Copied as it is from the edit form by UpdateFrom.
    /// </summary>
    public string? NetworksText { get; set; }
}
