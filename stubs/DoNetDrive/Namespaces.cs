// Stand-in for the DoNetDrive SDK of the Pro2k face terminals: namespaces the project imports but takes nothing from.
namespace DoNetDrive.Protocol.Door.Packet { internal static class NamespaceMarker { } }
namespace DoNetDrive.Protocol.Fingerprint.Log { internal static class NamespaceMarker { } }
namespace DoNetDrive.Protocol.Fingerprint.Door.Time { internal static class NamespaceMarker { } }
namespace DoNetDrive.Protocol.Fingerprint.Model { internal static class NamespaceMarker { } }
