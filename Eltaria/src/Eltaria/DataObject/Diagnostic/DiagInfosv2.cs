/*
 * Describes a diagnostic report: the user and company it concerns, snapshots of device,
 * application, connection and display, plus lists of connectivity and user entries. Each
 * MeasureDate in these types is computed from DateTime.UtcNow whenever it is read rather than
 * stored, so it reports the moment of reading, such as serialization time, not the moment of
 * measurement.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Diagnostic
{
    public class DiagInfos
    {
        public DiagnosticType Type { get; set; }
        public Guid UserId { get; set; }
        public Guid CompanyId { get; set; }

        /// <summary>
        /// With no setter, a deserializer cannot restore an earlier value; every read returns a new
        /// current UTC time.
        /// </summary>
        public DateTime MeasureDate { get { return DateTime.UtcNow; } }

        public DeviceInfos DeviceInfos { get; set; }
        public ApplicationInfos ApplicationInfos { get; set; }
        public ConnectionInfos ConnectionInfos { get; set; }
        public DisplayInfos DisplayInfos { get; set; }

        public List<ConnectivityInfos> ConnectivityInfos { get; set; }
        public List<UserInfos> UserInfos { get; set; }
    }

    public class ConnectivityInfos
    {
        /// <summary>
        /// Same read-time behaviour as the report's MeasureDate, so entries created minutes apart
        /// report nearly the same instant when read together.
        /// </summary>
        public DateTime MeasureDate { get { return DateTime.UtcNow; } }
        public string MethodName { get; set; }
        public long Duration { get; set; }
        public int Size { get; set; }
        public string Content { get; set; }
        public int Try { get; set; }
    }

    public class UserInfos
    {
        /// <summary>
        /// Also computed on read, like the other MeasureDate properties.
        /// </summary>
        public DateTime MeasureDate { get { return DateTime.UtcNow; } }
        public string MethodName { get; set; }
        public string Content { get; set; }
    }

    public class DeviceInfos
    {
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Platform { get; set; }
        public string Idiom { get; set; }
        public string DeviceType { get; set; }
    }

    public class ApplicationInfos
    {
        public string Name { get; set; }
        public string PackageName { get; set; }
        public string Version { get; set; }
        public string Build { get; set; }
    }

    public class ConnectionInfos
    {
        public List<string> ConnectionProfile { get; set; }
        public string NetworkAccess { get; set; }
    }

    public class DisplayInfos
    {
        public string Orientation { get; set; }
        public string Rotation { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Density { get; set; }
    }
}
