/*
 * Describes an HTTP call's outcome: success flag, request, response and error.
 */
using System;
namespace Eltaria.Mobile.Common.Models.Resilience
{
	public interface IResilientHttpResult<TRequest, TResponse>
	{
		bool IsSuccess { get; set; }

		TRequest Request { get; set; }

		TResponse Response { get; set; }

		Exception Error { get; set; }
	}
}
