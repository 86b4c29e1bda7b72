/*
 * Formats a byte count with a 1024-based unit, such as 1536 giving 1.5 KB.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Extensions;

public static class LongExtensions
{
    public static string FormatBytes(this long bytes)
    {
        string[] suffix = { "B", "KB", "MB", "GB", "TB" };
        int row = 0;
        double value = bytes;

        while ((row < suffix.Length) && (bytes >= 1024))
        {
            // Dividing the truncated count drops earlier fractions: 1,600,000 gives 1562 after one
            // pass, then 1.53 MB.
            value = (double)bytes / 1024.0;
            row++;
            bytes /= 1024;
        }

        return $"{value:0.##} {suffix[row]}";
    }
}
