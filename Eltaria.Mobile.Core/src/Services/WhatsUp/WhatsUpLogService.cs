/*
 * Pairs a log message, which holds a log type, a message type and an optional id, with one lazily
 * created shared service that accepts such messages.
 */
using System;

namespace Eltaria.Mobile.Core.Services.WhatsUp
{
  public class WhatsUpLogMessage
  {
    public WhatsUpLogMessage(WhatsUpLogType logType, WhatsUpLogMessageType messageType, Guid? id = null)
    {
      LogType = logType;
      MessageType = messageType;
      Id = id;
    }
    
    public WhatsUpLogType LogType { get; set; }
    
    public WhatsUpLogMessageType MessageType { get; set; }
    
    public Guid? Id { get; set; }
  }
  
  public class WhatsUpLogService : ServiceBase
  {
    private static WhatsUpLogService _instance;
    private static readonly object Instancelock = new();

    #region Singleton

    public static WhatsUpLogService Instance
    {
      get {
        // The outer check avoids taking the lock once the instance exists, and the ??= inside the
        // lock lets only one of two racing threads create it.
        if (_instance == null) {
          lock (Instancelock) {
            _instance ??= new WhatsUpLogService();
          }
        }

        return _instance;
      }
    }

    #endregion Singleton
    
    public void ProcessMessage(WhatsUpLogMessage message)
    {
      
    }
  }
}
