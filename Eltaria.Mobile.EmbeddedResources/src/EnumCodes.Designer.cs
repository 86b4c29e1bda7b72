namespace Eltaria.Mobile.EmbeddedResources;

public static class EnumCodes
{
    public static string GetApiError(object apiErrorCode)
    {
        try
        {
            return Eltaria.Mobile.EmbeddedResources.Strings.ApiError.ResourceManager.GetString(
                apiErrorCode.ToString(),
                System.Globalization.CultureInfo.CurrentUICulture)
                ?? Eltaria.Mobile.EmbeddedResources.Strings.ApiError.ResourceManager.GetString(
                "UnknownError",
                System.Globalization.CultureInfo.CurrentUICulture);
        }
        catch
        {
            return Eltaria.Mobile.EmbeddedResources.Strings.ApiError.ResourceManager.GetString(
                "UnknownError",
                System.Globalization.CultureInfo.CurrentUICulture);
        }
    }
    
     public static string GetCoreError(object coreErrorCode)
     {
         try
         {
             return Eltaria.Mobile.EmbeddedResources.Strings.CoreError.ResourceManager.GetString(
                 coreErrorCode.ToString(),
                 System.Globalization.CultureInfo.CurrentUICulture)
                 ?? Eltaria.Mobile.EmbeddedResources.Strings.CoreError.ResourceManager.GetString(
                 "CoreUnknow",
                 System.Globalization.CultureInfo.CurrentUICulture);
         }
         catch
         {
             return Eltaria.Mobile.EmbeddedResources.Strings.CoreError.ResourceManager.GetString(
                 "CoreUnknow",
                 System.Globalization.CultureInfo.CurrentUICulture);
         }
     }
     public static string GetCoreMessage(object coreMessageCode)
     {
         try
         {
             return Eltaria.Mobile.EmbeddedResources.Strings.CoreMessage.ResourceManager.GetString(
                 coreMessageCode.ToString(),
                 System.Globalization.CultureInfo.CurrentUICulture);
         }
         catch
         {
             return string.Empty;
         }
     }
  
}
