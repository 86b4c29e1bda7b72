/*
 * Identifies a share by post id and target network, with value equality: two instances for the
 * same pair compare equal through ==, != and Equals and hash alike, so it works as a dictionary or
 * set key.
 */
using System;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.Services.SocialActions.Models;

public class ShareRequestId
{
    private ShareRequestId()
    {
    }

    public ShareRequestId(Guid postId, SocialNetworkNameSdo targetNetwork)
    {
        PostId = postId;
        TargetNetwork = targetNetwork;
    }

    public Guid PostId { get; }
    public SocialNetworkNameSdo TargetNetwork { get; }

    public static bool operator ==(ShareRequestId a, ShareRequestId b)
    {
        // The same reference, including two nulls, is equal; if only one side is null, they
        // differ.
        if (ReferenceEquals(a, b))
            return true;
        if (a is null || b is null)
            return false;
        return a.PostId == b.PostId && a.TargetNetwork == b.TargetNetwork;
    }

    public static bool operator !=(ShareRequestId a, ShareRequestId b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        if (!(obj is ShareRequestId))
            return false;

        var item = (ShareRequestId)obj;

        return PostId == item.PostId && TargetNetwork == item.TargetNetwork;
    }

    /// <summary>
    /// Mixes both fields with fixed multipliers, so equal pairs always give equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
        var hashCode = 1426649544;
        hashCode = hashCode * -1521134295 + PostId.GetHashCode();
        hashCode = hashCode * -1521134295 + TargetNetwork.GetHashCode();
        return hashCode;
    }
}
