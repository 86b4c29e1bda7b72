// ThemeService, which most views, bindings and converters call, is in Eltaria.Mobile.Theme;
// their files import only Eltaria.Mobile.Core.Services.Theme.
global using Eltaria.Mobile.Theme;
