/*
 * Result of matching content against guidelines: a Score with its Explanations, quota state and a
 * message, the generation ids, the finish reason and the usage.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;
using Eltaria.DataObject.Cognitive;
namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA.Moderation;
public class UgcModerationGuideLinesMatchingResponse : ControllerResponsePcl
{
	public int Score { get; set; }
	public IList<string> Explanations { get; set; }
	public bool Quotareached { get; set; }
	public string MessageToNoty { get; set; }
	/// <summary>
	/// SessionId, FinishReason and QuotaErrorType are nullable and default to null, while
	/// GeneratedContentId defaults to Guid.Empty.
	/// </summary>
	public Guid? SessionId { get; set; }
	public Guid GeneratedContentId { get; set; }
	public GenAIFinishReasonSdo? FinishReason { get; set; }
	public GenAIUsageSdo Usage { get; set; }
	public QuotaErrorTypeSdo? QuotaErrorType { get; set; }
}
