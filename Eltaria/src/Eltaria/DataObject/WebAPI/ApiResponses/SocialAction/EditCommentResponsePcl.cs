/*
 * Response carrying a comment Guid and a BadTermsHtml string, which stays null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAction
{
	public class EditCommentResponsePcl : ControllerResponsePcl
	{
		public Guid Id { get; set; }
		public string BadTermsHtml
		{
			get; set;
		}
	}
}
