#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace libsignal.state {

  /// <summary>Holder for reflection information generated from LocalStorageProtocol.proto</summary>
  public static class LocalStorageProtocolReflection {
    /// <summary>
    /// Holds the single FileDescriptor for the storage records. It has no access modifier, so it is
    /// private by default, and only the static constructor assigns it, so it never changes after
    /// the type is initialized.
    /// </summary>
    static pbr::FileDescriptor descriptor;
    /// <summary>
    /// Accessing this property makes the static constructor complete first, so callers never
    /// observe the field before it is assigned. If the build threw, every access raises
    /// TypeInitializationException rather than returning null.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // A plain read of the static field; the guarantee that it is set comes from the static
      // constructor, not from any check here.
      get { return descriptor; }
    }

    /// <summary>
    /// The runtime runs this once per process, before the first static member access, and blocks
    /// concurrent first callers until it returns. The binding table below reads each listed message
    /// class's static Parser, so those classes' static members are touched while this constructor
    /// runs.
    /// </summary>
    static LocalStorageProtocolReflection() {
      // The serialized descriptor is Base64 text split into literal chunks, which Concat joins
      // back together before decoding. Only the joined string matters, so changing the chunk
      // boundaries would not change the decoded bytes. Malformed text makes FromBase64String throw
      // FormatException inside this constructor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChpMb2NhbFN0b3JhZ2VQcm90b2NvbC5wcm90bxIKdGV4dHNlY3VyZSLaDgoQ",
            "U2Vzc2lvblN0cnVjdHVyZRIYCg5zZXNzaW9uVmVyc2lvbhgBIAEoDUgAEh0K",
            "E2xvY2FsSWRlbnRpdHlQdWJsaWMYAiABKAxIARIeChRyZW1vdGVJZGVudGl0",
            "eVB1YmxpYxgDIAEoDEgCEhEKB3Jvb3RLZXkYBCABKAxIAxIZCg9wcmV2aW91",
            "c0NvdW50ZXIYBSABKA1IBBI5CgtzZW5kZXJDaGFpbhgGIAEoCzIiLnRleHRz",
            "ZWN1cmUuU2Vzc2lvblN0cnVjdHVyZS5DaGFpbkgFEjoKDnJlY2VpdmVyQ2hh",
            "aW5zGAcgAygLMiIudGV4dHNlY3VyZS5TZXNzaW9uU3RydWN0dXJlLkNoYWlu",
            "Ek0KEnBlbmRpbmdLZXlFeGNoYW5nZRgIIAEoCzIvLnRleHRzZWN1cmUuU2Vz",
            "c2lvblN0cnVjdHVyZS5QZW5kaW5nS2V5RXhjaGFuZ2VIBhJDCg1wZW5kaW5n",
            "UHJlS2V5GAkgASgLMioudGV4dHNlY3VyZS5TZXNzaW9uU3RydWN0dXJlLlBl",
            "bmRpbmdQcmVLZXlIBxIeChRyZW1vdGVSZWdpc3RyYXRpb25JZBgKIAEoDUgI",
            "Eh0KE2xvY2FsUmVnaXN0cmF0aW9uSWQYCyABKA1ICRIWCgxuZWVkc1JlZnJl",
            "c2gYDCABKAhIChIWCgxhbGljZUJhc2VLZXkYDSABKAxICxrzAwoFQ2hhaW4S",
            "GgoQc2VuZGVyUmF0Y2hldEtleRgBIAEoDEgAEiEKF3NlbmRlclJhdGNoZXRL",
            "ZXlQcml2YXRlGAIgASgMSAESPwoIY2hhaW5LZXkYAyABKAsyKy50ZXh0c2Vj",
            "dXJlLlNlc3Npb25TdHJ1Y3R1cmUuQ2hhaW4uQ2hhaW5LZXlIAhJCCgttZXNz",
            "YWdlS2V5cxgEIAMoCzItLnRleHRzZWN1cmUuU2Vzc2lvblN0cnVjdHVyZS5D",
            "aGFpbi5NZXNzYWdlS2V5GkYKCENoYWluS2V5Eg8KBWluZGV4GAEgASgNSAAS",
            "DQoDa2V5GAIgASgMSAFCDQoLaW5kZXhfb25lb2ZCCwoJa2V5X29uZW9mGpAB",
            "CgpNZXNzYWdlS2V5Eg8KBWluZGV4GAEgASgNSAASEwoJY2lwaGVyS2V5GAIg",
            "ASgMSAESEAoGbWFjS2V5GAMgASgMSAISDAoCaXYYBCABKAxIA0INCgtpbmRl",
            "eF9vbmVvZkIRCg9jaXBoZXJLZXlfb25lb2ZCDgoMbWFjS2V5X29uZW9mQgoK",
            "CGl2X29uZW9mQhgKFnNlbmRlclJhdGNoZXRLZXlfb25lb2ZCHwodc2VuZGVy",
            "UmF0Y2hldEtleVByaXZhdGVfb25lb2ZCEAoOY2hhaW5LZXlfb25lb2YalAMK",
            "ElBlbmRpbmdLZXlFeGNoYW5nZRISCghzZXF1ZW5jZRgBIAEoDUgAEhYKDGxv",
            "Y2FsQmFzZUtleRgCIAEoDEgBEh0KE2xvY2FsQmFzZUtleVByaXZhdGUYAyAB",
            "KAxIAhIZCg9sb2NhbFJhdGNoZXRLZXkYBCABKAxIAxIgChZsb2NhbFJhdGNo",
            "ZXRLZXlQcml2YXRlGAUgASgMSAQSGgoQbG9jYWxJZGVudGl0eUtleRgHIAEo",
            "DEgFEiEKF2xvY2FsSWRlbnRpdHlLZXlQcml2YXRlGAggASgMSAZCEAoOc2Vx",
            "dWVuY2Vfb25lb2ZCFAoSbG9jYWxCYXNlS2V5X29uZW9mQhsKGWxvY2FsQmFz",
            "ZUtleVByaXZhdGVfb25lb2ZCFwoVbG9jYWxSYXRjaGV0S2V5X29uZW9mQh4K",
            "HGxvY2FsUmF0Y2hldEtleVByaXZhdGVfb25lb2ZCGAoWbG9jYWxJZGVudGl0",
            "eUtleV9vbmVvZkIfCh1sb2NhbElkZW50aXR5S2V5UHJpdmF0ZV9vbmVvZhqL",
            "AQoNUGVuZGluZ1ByZUtleRISCghwcmVLZXlJZBgBIAEoDUgAEhgKDnNpZ25l",
            "ZFByZUtleUlkGAMgASgFSAESEQoHYmFzZUtleRgCIAEoDEgCQhAKDnByZUtl",
            "eUlkX29uZW9mQhYKFHNpZ25lZFByZUtleUlkX29uZW9mQg8KDWJhc2VLZXlf",
            "b25lb2ZCFgoUc2Vzc2lvblZlcnNpb25fb25lb2ZCGwoZbG9jYWxJZGVudGl0",
            "eVB1YmxpY19vbmVvZkIcChpyZW1vdGVJZGVudGl0eVB1YmxpY19vbmVvZkIP",
            "Cg1yb290S2V5X29uZW9mQhcKFXByZXZpb3VzQ291bnRlcl9vbmVvZkITChFz",
            "ZW5kZXJDaGFpbl9vbmVvZkIaChhwZW5kaW5nS2V5RXhjaGFuZ2Vfb25lb2ZC",
            "FQoTcGVuZGluZ1ByZUtleV9vbmVvZkIcChpyZW1vdGVSZWdpc3RyYXRpb25J",
            "ZF9vbmVvZkIbChlsb2NhbFJlZ2lzdHJhdGlvbklkX29uZW9mQhQKEm5lZWRz",
            "UmVmcmVzaF9vbmVvZkIUChJhbGljZUJhc2VLZXlfb25lb2YikwEKD1JlY29y",
            "ZFN0cnVjdHVyZRI2Cg5jdXJyZW50U2Vzc2lvbhgBIAEoCzIcLnRleHRzZWN1",
            "cmUuU2Vzc2lvblN0cnVjdHVyZUgAEjYKEHByZXZpb3VzU2Vzc2lvbnMYAiAD",
            "KAsyHC50ZXh0c2VjdXJlLlNlc3Npb25TdHJ1Y3R1cmVCEAoOc2VxdWVuY2Vf",
            "b25lb2YigwEKFVByZUtleVJlY29yZFN0cnVjdHVyZRIMCgJpZBgBIAEoDUgA",
            "EhMKCXB1YmxpY0tleRgCIAEoDEgBEhQKCnByaXZhdGVLZXkYAyABKAxIAkIK",
            "CghpZF9vbmVvZkIRCg9wdWJsaWNLZXlfb25lb2ZCEgoQcHJpdmF0ZUtleV9v",
            "bmVvZiLZAQobU2lnbmVkUHJlS2V5UmVjb3JkU3RydWN0dXJlEgwKAmlkGAEg",
            "ASgNSAASEwoJcHVibGljS2V5GAIgASgMSAESFAoKcHJpdmF0ZUtleRgDIAEo",
            "DEgCEhMKCXNpZ25hdHVyZRgEIAEoDEgDEhMKCXRpbWVzdGFtcBgFIAEoBkgE",
            "QgoKCGlkX29uZW9mQhEKD3B1YmxpY0tleV9vbmVvZkISChBwcml2YXRlS2V5",
            "X29uZW9mQhEKD3NpZ25hdHVyZV9vbmVvZkIRCg90aW1lc3RhbXBfb25lb2Yi",
            "bAoYSWRlbnRpdHlLZXlQYWlyU3RydWN0dXJlEhMKCXB1YmxpY0tleRgBIAEo",
            "DEgAEhQKCnByaXZhdGVLZXkYAiABKAxIAUIRCg9wdWJsaWNLZXlfb25lb2ZC",
            "EgoQcHJpdmF0ZUtleV9vbmVvZiL0BAoXU2VuZGVyS2V5U3RhdGVTdHJ1Y3R1",
            "cmUSFQoLc2VuZGVyS2V5SWQYASABKA1IABJMCg5zZW5kZXJDaGFpbktleRgC",
            "IAEoCzIyLnRleHRzZWN1cmUuU2VuZGVyS2V5U3RhdGVTdHJ1Y3R1cmUuU2Vu",
            "ZGVyQ2hhaW5LZXlIARJQChBzZW5kZXJTaWduaW5nS2V5GAMgASgLMjQudGV4",
            "dHNlY3VyZS5TZW5kZXJLZXlTdGF0ZVN0cnVjdHVyZS5TZW5kZXJTaWduaW5n",
            "S2V5SAISTwoRc2VuZGVyTWVzc2FnZUtleXMYBCADKAsyNC50ZXh0c2VjdXJl",
            "LlNlbmRlcktleVN0YXRlU3RydWN0dXJlLlNlbmRlck1lc3NhZ2VLZXkaVgoO",
            "U2VuZGVyQ2hhaW5LZXkSEwoJaXRlcmF0aW9uGAEgASgNSAASDgoEc2VlZBgC",
            "IAEoDEgBQhEKD2l0ZXJhdGlvbl9vbmVvZkIMCgpzZWVkX29uZW9mGlgKEFNl",
            "bmRlck1lc3NhZ2VLZXkSEwoJaXRlcmF0aW9uGAEgASgNSAASDgoEc2VlZBgC",
            "IAEoDEgBQhEKD2l0ZXJhdGlvbl9vbmVvZkIMCgpzZWVkX29uZW9mGlgKEFNl",
            "bmRlclNpZ25pbmdLZXkSEAoGcHVibGljGAEgASgMSAASEQoHcHJpdmF0ZRgC",
            "IAEoDEgBQg4KDHB1YmxpY19vbmVvZkIPCg1wcml2YXRlX29uZW9mQhMKEXNl",
            "bmRlcktleUlkX29uZW9mQhYKFHNlbmRlckNoYWluS2V5X29uZW9mQhgKFnNl",
            "bmRlclNpZ25pbmdLZXlfb25lb2YiWAoYU2VuZGVyS2V5UmVjb3JkU3RydWN0",
            "dXJlEjwKD3NlbmRlcktleVN0YXRlcxgBIAMoCzIjLnRleHRzZWN1cmUuU2Vu",
            "ZGVyS2V5U3RhdGVTdHJ1Y3R1cmVCEqoCD2xpYnNpZ25hbC5zdGF0ZWIGcHJv",
            "dG8z"));
      // There are no imported descriptors and no top-level enums (the null first argument). Each
      // binding gives a CLR type, its parser, property names in field order, oneof names, nested
      // enums (null throughout) and nested bindings, all ordered as the serialized descriptor
      // declares them, since matching is positional. The property and oneof arrays differ in
      // length: SessionStructure lists 13 properties but 12 oneof names, Chain and
      // SenderKeyStateStructure list 4 and 3, and SenderKeyRecordStructure passes null, so a
      // property's index does not locate its oneof.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SessionStructure), global::libsignal.state.SessionStructure.Parser, new[]{ "SessionVersion", "LocalIdentityPublic", "RemoteIdentityPublic", "RootKey", "PreviousCounter", "SenderChain", "ReceiverChains", "PendingKeyExchange", "PendingPreKey", "RemoteRegistrationId", "LocalRegistrationId", "NeedsRefresh", "AliceBaseKey" }, new[]{ "SessionVersionOneof", "LocalIdentityPublicOneof", "RemoteIdentityPublicOneof", "RootKeyOneof", "PreviousCounterOneof", "SenderChainOneof", "PendingKeyExchangeOneof", "PendingPreKeyOneof", "RemoteRegistrationIdOneof", "LocalRegistrationIdOneof", "NeedsRefreshOneof", "AliceBaseKeyOneof" }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SessionStructure.Types.Chain), global::libsignal.state.SessionStructure.Types.Chain.Parser, new[]{ "SenderRatchetKey", "SenderRatchetKeyPrivate", "ChainKey", "MessageKeys" }, new[]{ "SenderRatchetKeyOneof", "SenderRatchetKeyPrivateOneof", "ChainKeyOneof" }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SessionStructure.Types.Chain.Types.ChainKey), global::libsignal.state.SessionStructure.Types.Chain.Types.ChainKey.Parser, new[]{ "Index", "Key" }, new[]{ "IndexOneof", "KeyOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SessionStructure.Types.Chain.Types.MessageKey), global::libsignal.state.SessionStructure.Types.Chain.Types.MessageKey.Parser, new[]{ "Index", "CipherKey", "MacKey", "Iv" }, new[]{ "IndexOneof", "CipherKeyOneof", "MacKeyOneof", "IvOneof" }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SessionStructure.Types.PendingKeyExchange), global::libsignal.state.SessionStructure.Types.PendingKeyExchange.Parser, new[]{ "Sequence", "LocalBaseKey", "LocalBaseKeyPrivate", "LocalRatchetKey", "LocalRatchetKeyPrivate", "LocalIdentityKey", "LocalIdentityKeyPrivate" }, new[]{ "SequenceOneof", "LocalBaseKeyOneof", "LocalBaseKeyPrivateOneof", "LocalRatchetKeyOneof", "LocalRatchetKeyPrivateOneof", "LocalIdentityKeyOneof", "LocalIdentityKeyPrivateOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SessionStructure.Types.PendingPreKey), global::libsignal.state.SessionStructure.Types.PendingPreKey.Parser, new[]{ "PreKeyId", "SignedPreKeyId", "BaseKey" }, new[]{ "PreKeyIdOneof", "SignedPreKeyIdOneof", "BaseKeyOneof" }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.RecordStructure), global::libsignal.state.RecordStructure.Parser, new[]{ "CurrentSession", "PreviousSessions" }, new[]{ "SequenceOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.PreKeyRecordStructure), global::libsignal.state.PreKeyRecordStructure.Parser, new[]{ "Id", "PublicKey", "PrivateKey" }, new[]{ "IdOneof", "PublicKeyOneof", "PrivateKeyOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SignedPreKeyRecordStructure), global::libsignal.state.SignedPreKeyRecordStructure.Parser, new[]{ "Id", "PublicKey", "PrivateKey", "Signature", "Timestamp" }, new[]{ "IdOneof", "PublicKeyOneof", "PrivateKeyOneof", "SignatureOneof", "TimestampOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.IdentityKeyPairStructure), global::libsignal.state.IdentityKeyPairStructure.Parser, new[]{ "PublicKey", "PrivateKey" }, new[]{ "PublicKeyOneof", "PrivateKeyOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SenderKeyStateStructure), global::libsignal.state.SenderKeyStateStructure.Parser, new[]{ "SenderKeyId", "SenderChainKey", "SenderSigningKey", "SenderMessageKeys" }, new[]{ "SenderKeyIdOneof", "SenderChainKeyOneof", "SenderSigningKeyOneof" }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SenderKeyStateStructure.Types.SenderChainKey), global::libsignal.state.SenderKeyStateStructure.Types.SenderChainKey.Parser, new[]{ "Iteration", "Seed" }, new[]{ "IterationOneof", "SeedOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SenderKeyStateStructure.Types.SenderMessageKey), global::libsignal.state.SenderKeyStateStructure.Types.SenderMessageKey.Parser, new[]{ "Iteration", "Seed" }, new[]{ "IterationOneof", "SeedOneof" }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SenderKeyStateStructure.Types.SenderSigningKey), global::libsignal.state.SenderKeyStateStructure.Types.SenderSigningKey.Parser, new[]{ "Public", "Private" }, new[]{ "PublicOneof", "PrivateOneof" }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::libsignal.state.SenderKeyRecordStructure), global::libsignal.state.SenderKeyRecordStructure.Parser, new[]{ "SenderKeyStates" }, null, null, null)
          }));
    }

  }
}

#endregion Designer generated code
