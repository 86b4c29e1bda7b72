#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace libsignal.protocol {

  /// <summary>Holder for reflection information generated from WhisperTextProtocol.proto</summary>
  public static class WhisperTextProtocolReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only by the static constructor below and never written anywhere else in this class,
    /// so it stays fixed once the type is initialized.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading this property is a static member access, so the static constructor finishes before
    /// the getter returns; callers get the built descriptor, not null. If building it failed, the
    /// access throws TypeInitializationException instead.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// The runtime runs this once, before the first static member access, and makes concurrent
    /// first callers wait until it completes, so the descriptor is built exactly once.
    /// </summary>
    static WhisperTextProtocolReflection() {
      // The descriptor bytes are stored as Base64 split across string literals; Concat rejoins
      // them into one string before decoding, so where the chunks break carries no meaning.
      // Malformed text would make FromBase64String throw FormatException here, and that would
      // surface as TypeInitializationException.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlXaGlzcGVyVGV4dFByb3RvY29sLnByb3RvEgp0ZXh0c2VjdXJlIrsBCg1T",
            "aWduYWxNZXNzYWdlEhQKCnJhdGNoZXRLZXkYASABKAxIABIRCgdjb3VudGVy",
            "GAIgASgNSAESGQoPcHJldmlvdXNDb3VudGVyGAMgASgNSAISFAoKY2lwaGVy",
            "dGV4dBgEIAEoDEgDQhIKEHJhdGNoZWRLZXlfb25lb2ZCDwoNY291bnRlcl9v",
            "bmVvZkIXChVwcmV2aW91c0NvdW50ZXJfb25lb2ZCEgoQY2lwaGVydGV4dF9v",
            "bmVvZiKTAgoTUHJlS2V5U2lnbmFsTWVzc2FnZRIYCg5yZWdpc3RyYXRpb25J",
            "ZBgFIAEoDUgAEhIKCHByZUtleUlkGAEgASgNSAESGAoOc2lnbmVkUHJlS2V5",
            "SWQYBiABKA1IAhIRCgdiYXNlS2V5GAIgASgMSAMSFQoLaWRlbnRpdHlLZXkY",
            "AyABKAxIBBIRCgdtZXNzYWdlGAQgASgMSAVCFgoUcmVnaXN0cmF0aW9uSWRf",
            "b25lb2ZCEAoOcHJlS2V5SWRfb25lb2ZCFgoUc2lnbmVkUHJlS2V5SWRfb25l",
            "b2ZCDwoNYmFzZUtleV9vbmVvZkITChFpZGVudGl0eUtleV9vbmVvZkIPCg1t",
            "ZXNzYWdlX29uZW9mIt4BChJLZXlFeGNoYW5nZU1lc3NhZ2USDAoCaWQYASAB",
            "KA1IABIRCgdiYXNlS2V5GAIgASgMSAESFAoKcmF0Y2hldEtleRgDIAEoDEgC",
            "EhUKC2lkZW50aXR5S2V5GAQgASgMSAMSGgoQYmFzZUtleVNpZ25hdHVyZRgF",
            "IAEoDEgEQgoKCGlkX29uZW9mQg8KDWJhc2VLZXlfb25lb2ZCEgoQcmF0Y2hl",
            "dEtleV9vbmVvZkITChFpZGVudGl0eUtleV9vbmVvZkIYChZiYXNlS2V5U2ln",
            "bmF0dXJlX29uZW9mIn4KEFNlbmRlcktleU1lc3NhZ2USDAoCaWQYASABKA1I",
            "ABITCglpdGVyYXRpb24YAiABKA1IARIUCgpjaXBoZXJ0ZXh0GAMgASgMSAJC",
            "CgoIaWRfb25lb2ZCEQoPaXRlcmF0aW9uX29uZW9mQhIKEGNpcGhlcnRleHRf",
            "b25lb2YisAEKHFNlbmRlcktleURpc3RyaWJ1dGlvbk1lc3NhZ2USDAoCaWQY",
            "ASABKA1IABITCglpdGVyYXRpb24YAiABKA1IARISCghjaGFpbktleRgDIAEo",
            "DEgCEhQKCnNpZ25pbmdLZXkYBCABKAxIA0IKCghpZF9vbmVvZkIRCg9pdGVy",
            "YXRpb25fb25lb2ZCEAoOY2hhaW5LZXlfb25lb2ZCEgoQc2lnbmluZ0tleV9v",
            "bmVvZiJwChxEZXZpY2VDb25zaXN0ZW5jeUNvZGVNZXNzYWdlEhQKCmdlbmVy",
            "YXRpb24YASABKA1IABITCglzaWduYXR1cmUYAiABKAxIAUISChBnZW5lcmF0",
            "aW9uX29uZW9mQhEKD3NpZ25hdHVyZV9vbmVvZkIVqgISbGlic2lnbmFsLnBy",
            "b3RvY29sYgZwcm90bzM="));
      // The empty array means no other proto files are imported, and the null first argument means
      // no top-level enums. Each entry gives a CLR type, its parser, its property names in field
      // order, its oneof names, and null for nested enums and nested messages. The entries must
      // follow the order in which the serialized descriptor declares its messages, because the
      // library binds them by position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.protocol.SignalMessage), global::libsignal.protocol.SignalMessage.Parser, new[]{ "RatchetKey", "Counter", "PreviousCounter", "Ciphertext" }, new[]{ "RatchedKeyOneof", "CounterOneof", "PreviousCounterOneof", "CiphertextOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.protocol.PreKeySignalMessage), global::libsignal.protocol.PreKeySignalMessage.Parser, new[]{ "RegistrationId", "PreKeyId", "SignedPreKeyId", "BaseKey", "IdentityKey", "Message" }, new[]{ "RegistrationIdOneof", "PreKeyIdOneof", "SignedPreKeyIdOneof", "BaseKeyOneof", "IdentityKeyOneof", "MessageOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.protocol.KeyExchangeMessage), global::libsignal.protocol.KeyExchangeMessage.Parser, new[]{ "Id", "BaseKey", "RatchetKey", "IdentityKey", "BaseKeySignature" }, new[]{ "IdOneof", "BaseKeyOneof", "RatchetKeyOneof", "IdentityKeyOneof", "BaseKeySignatureOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.protocol.SenderKeyMessage), global::libsignal.protocol.SenderKeyMessage.Parser, new[]{ "Id", "Iteration", "Ciphertext" }, new[]{ "IdOneof", "IterationOneof", "CiphertextOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.protocol.SenderKeyDistributionMessage), global::libsignal.protocol.SenderKeyDistributionMessage.Parser, new[]{ "Id", "Iteration", "ChainKey", "SigningKey" }, new[]{ "IdOneof", "IterationOneof", "ChainKeyOneof", "SigningKeyOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.protocol.DeviceConsistencyCodeMessage), global::libsignal.protocol.DeviceConsistencyCodeMessage.Parser, new[]{ "Generation", "Signature" }, new[]{ "GenerationOneof", "SignatureOneof" }, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
