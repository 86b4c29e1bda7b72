namespace Eltaria.DataObject.SocialNetwork
{
  using System;

  /// <summary>
  /// Light serialized data object of a social network
  /// </summary>
  public class SocialNetworkLightSdo
  {
    /// <summary>
    /// Gets or sets a unique identifier of a social network <see cref="Guid"/>
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Gets or sets a name for the social network
    /// </summary>
    public SocialNetworkNameSdo Network { get; set; }
  }
}
