namespace Eltaria.Mobile.EmbeddedResources;

  public static class GlobalPlayer
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.GlobalPlayer
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string TxtPlaylistTitle
      {
          get
          {
              return GetString("TxtPlaylistTitle");
          }
      }
      public static string TxtPlayerTitle
      {
          get
          {
              return GetString("TxtPlayerTitle");
          }
      }
      public static string TxtPlayPodcastBtn
      {
          get
          {
              return GetString("TxtPlayPodcastBtn");
          }
      }
      public static string TxtAddedToPlaylist
      {
          get
          {
              return GetString("TxtAddedToPlaylist");
          }
      }
      public static string TxtAlreadyInPlaylist
      {
          get
          {
              return GetString("TxtAlreadyInPlaylist");
          }
      }
      public static string TxtCurrentlyPlayingTitle
      {
          get
          {
              return GetString("TxtCurrentlyPlayingTitle");
          }
      }
      public static string TxtIncomingTitle
      {
          get
          {
              return GetString("TxtIncomingTitle");
          }
      }
      public static string TxtCancelDeleteFromPlaylist
      {
          get
          {
              return GetString("TxtCancelDeleteFromPlaylist");
          }
      }
      public static string TxtDeleteFromPlaylist
      {
          get
          {
              return GetString("TxtDeleteFromPlaylist");
          }
      }
      public static string TxtShowPlayerBtn
      {
          get
          {
              return GetString("TxtShowPlayerBtn");
          }
      }
      public static string TxtClosePlayerBtn
      {
          get
          {
              return GetString("TxtClosePlayerBtn");
          }
      }

  }
