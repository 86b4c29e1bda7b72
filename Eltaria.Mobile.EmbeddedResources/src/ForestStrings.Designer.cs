namespace Eltaria.Mobile.EmbeddedResources;

  public static class ForestStrings
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.ForestStrings
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string TxtMyTreesHeaderWebsiteLabel
      {
          get
          {
              return GetString("TxtMyTreesHeaderWebsiteLabel");
          }
      }
      public static string TxtOurForestHeaderWebsiteLabel
      {
          get
          {
              return GetString("TxtOurForestHeaderWebsiteLabel");
          }
      }
      public static string TxtMyTreesHeaderCO2Label
      {
          get
          {
              return GetString("TxtMyTreesHeaderCO2Label");
          }
      }
      public static string TxtMyTreesHeaderCO2PluralLabel
      {
          get
          {
              return GetString("TxtMyTreesHeaderCO2PluralLabel");
          }
      }
      public static string TxtMyTreesHeaderPlantedTreesLabel
      {
          get
          {
              return GetString("TxtMyTreesHeaderPlantedTreesLabel");
          }
      }
      public static string TxtMyTreesHeaderPlantedTreesPluralLabel
      {
          get
          {
              return GetString("TxtMyTreesHeaderPlantedTreesPluralLabel");
          }
      }
      public static string TxtMyTreesHeaderSpeciesLabel
      {
          get
          {
              return GetString("TxtMyTreesHeaderSpeciesLabel");
          }
      }
      public static string TxtMyTreesHeaderSpeciesPluralLabel
      {
          get
          {
              return GetString("TxtMyTreesHeaderSpeciesPluralLabel");
          }
      }
      public static string TxtMyTreesHeaderSubtitle
      {
          get
          {
              return GetString("TxtMyTreesHeaderSubtitle");
          }
      }
      public static string TxtMyTreesHeaderThanksToUsLabel
      {
          get
          {
              return GetString("TxtMyTreesHeaderThanksToUsLabel");
          }
      }
      public static string TxtMyTreesHeaderThanksToMeLabel
      {
          get
          {
              return GetString("TxtMyTreesHeaderThanksToMeLabel");
          }
      }
      public static string TxtMyTreesHeaderTitle
      {
          get
          {
              return GetString("TxtMyTreesHeaderTitle");
          }
      }
      public static string TxtMyTreesHeaderBtn
      {
          get
          {
              return GetString("TxtMyTreesHeaderBtn");
          }
      }
      public static string TxtOurForestHeaderBtn
      {
          get
          {
              return GetString("TxtOurForestHeaderBtn");
          }
      }
      public static string TxtPlantersListLabel
      {
          get
          {
              return GetString("TxtPlantersListLabel");
          }
      }
      public static string TxtMyTreesListLabel
      {
          get
          {
              return GetString("TxtMyTreesListLabel");
          }
      }
      public static string TxtTreesToPlantLabel
      {
          get
          {
              return GetString("TxtTreesToPlantLabel");
          }
      }
      public static string TxtEmptyViewTitle
      {
          get
          {
              return GetString("TxtEmptyViewTitle");
          }
      }
      public static string TxtEmptyViewLabel
      {
          get
          {
              return GetString("TxtEmptyViewLabel");
          }
      }
      public static string TxtTreesLabel
      {
          get
          {
              return GetString("TxtTreesLabel");
          }
      }
      public static string TxtTreeLabel
      {
          get
          {
              return GetString("TxtTreeLabel");
          }
      }
      public static string TxtCO2Label
      {
          get
          {
              return GetString("TxtCO2Label");
          }
      }
  }
