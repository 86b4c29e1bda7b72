using System;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.OS;
using SkiaSharp;
using Eltaria.DataObject.Post;
using static Eltaria.Mobile.Common.Services.AppLogger;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    /// <summary>
    /// Cursor reads that log errors and fall back to a default instead of throwing.
    /// </summary>
    public static class CursorExtensions
    {
        /// <summary>
        /// TryGetString on a cursor that doesn't crash if the column doesn't exist
        /// </summary>
        /// <param name="cursor">Cursor</param>
        /// <param name="columnName">Column name</param>
        /// <param name="defaultValue">Default value to return</param>
        /// <returns>String found, or default value</returns>
        public static string TryGetString(this ICursor cursor, string columnName, string defaultValue)
        {
            try
            {
                // GetColumnIndex returns -1 for an unknown column; the read that follows throws,
                // and that exception gives the default.
                return cursor.GetString(cursor.GetColumnIndex(columnName));
            }
            catch (Exception e)
            {
                Instance.TrackException(e);
                return defaultValue;
            }
        }

        /// <summary>
        /// TryGetString on a cursor that doesn't crash if the column doesn't exist
        /// </summary>
        /// <param name="cursor">Cursor</param>
        /// <param name="availableColumns">Columns available in the dataset</param>
        /// <param name="columnName">Column name</param>
        /// <param name="defaultValue">Default value to return</param>
        /// <returns>String found, or default value</returns>
        public static string TryGetString(this ICursor cursor, string[] availableColumns, string columnName, string defaultValue)
        {
            try
            {
                // Checking the known column names first means an absent column gives the default
                // without an exception being logged.
                return availableColumns.Contains(columnName)
                    ? cursor.GetString(cursor.GetColumnIndex(columnName))
                    : defaultValue;
            }
            catch (Exception e)
            {
                Instance.TrackException(e);
                return defaultValue;
            }
        }

        /// <summary>
        /// TryGetLong on a cursor that doesn't crash if the column doesn't exist
        /// </summary>
        /// <param name="cursor">Cursor</param>
        /// <param name="columnName">Column name</param>
        /// <param name="defaultValue">Default value to return</param>
        /// <returns>Long found, or default value</returns>
        public static long TryGetLong(this ICursor cursor, string columnName, long defaultValue)
        {
            try
            {
                // A missing column gives index -1, and the read then throws, which gives the
                // default; so does a value that cannot be read as a number.
                return cursor.GetLong(cursor.GetColumnIndex(columnName));
            }
            catch (Exception e)
            {
                Instance.TrackException(e);
                return defaultValue;
            }
        }

        /// <summary>
        /// TryGetLong on a cursor that doesn't crash if the column doesn't exist
        /// </summary>
        /// <param name="cursor">Cursor</param>
        /// <param name="availableColumns">Columns available in the dataset</param>
        /// <param name="columnName">Column name</param>
        /// <param name="defaultValue">Default value to return</param>
        /// <returns>Long found, or default value</returns>
        public static long TryGetLong(this ICursor cursor, string[] availableColumns, string columnName, long defaultValue)
        {
            try
            {
                // Checking the known column names avoids both the exception and the log entry when
                // a column is missing.
                if (availableColumns.Contains(columnName))
                {
                    var colIndex = cursor.GetColumnIndex(columnName);
                    return cursor.GetLong(colIndex);
                }

                return defaultValue;
            }
            catch (Exception e)
            {
                Instance.TrackException(e);
                return defaultValue;
            }
        }
    }
}
