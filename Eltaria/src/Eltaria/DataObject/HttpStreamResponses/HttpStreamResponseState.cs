/*
 * Three stream states; InProgress is 0 and the default.
 */
namespace Eltaria.DataObject.HttpStreamResponses;
public enum HttpStreamResponseState
{
  InProgress,
  FinishWithError,
  FinishWithSuccess,
}
