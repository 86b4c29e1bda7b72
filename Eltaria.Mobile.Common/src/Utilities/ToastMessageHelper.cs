/*
 * Turns a toast payload into text: strings pass through, the three error and message code enums
 * resolve through EnumCodes, and anything else gives an empty string.
 */
using System;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;

using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.Messages;

using Eltaria.Mobile.EmbeddedResources;



namespace Eltaria.Mobile.Common.Utilities
{
	public static class ToastMessageHelper
	{
		public static string GetStringMessage(object message)
		{
			if (message is string stringValue)
			{
				return stringValue;
			}

			if (message is ApiErrorCode errorCode)
			{
				return EnumCodes.GetApiError(message);
			}

			if (message is CoreErrorCode coreErrorCode)
			{
				return EnumCodes.GetCoreError(message);
			}

			if (message is CoreMessageCode coreMessageCode)
			{
				return EnumCodes.GetCoreMessage(message);
			}
			return "";
		}

		public static string FormatFileSize(long fileSizeInBytes)
		{
			// Bytes are divided by 1024 twice and rounded to even, so 2,621,440 bytes is 2.5 and
			// shows "2 mo".
			double number = fileSizeInBytes * 1.0;
			number /= 1024;
			number /= 1024;

			return Math.Round(number).ToString() + " mo";
		}
	}
}
