/*
 * Holds a company id and a counter value, both set once in the constructor.
 */
using System;

namespace Eltaria.Mobile.Core.SignalRMessageBus.Models;

public class CounterUpdatedPayload
{
  public CounterUpdatedPayload(Guid companyId, int value)
  {
    CompanyId = companyId;
    Value = value;
  }

  public Guid CompanyId {get; }

  public int Value {get; }
}
