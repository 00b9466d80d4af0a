using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MELRILIX.Document.RichClient
{
    /// <summary>Base class for messing with network shares on the computer.</summary>
    public class NetworkShares
    {
        /// <summary>
        /// Sequential layout must keep the native field order. Reordering or adding fields corrupts
        /// what PtrToStructure reads. As a class, it marshals by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class NetResource
        {
            /// <summary>Resource scope</summary>
            public ResourceScope dwScope = 0;
            /// <summary>Resource type</summary>
            public ResourceType dwType = ResourceType.Any;
            /// <summary>Display type</summary>
            public ResourceDisplayType dwDisplayType = ResourceDisplayType.Generic;
            /// <summary>Resource usage</summary>
            public ResourceUsage dwUsage = 0;
            /// <summary>Local device name</summary>
            public string lpLocalName = null;
            /// <summary>Remote resource name</summary>
            public string lpRemoteName = null;
            /// <summary>Comment</summary>
            public string lpComment = null;
            /// <summary>Provider</summary>
            public string lpProvider = null;
        }

        /// <summary>
        /// Only these two codes are told apart. Any other return value counts as failure.
        /// </summary>
        private enum ErrorCodes
        {
            /// <summary>No error</summary>
            NO_ERROR = 0,
            /// <summary>No more items</summary>
            ERROR_NO_MORE_ITEMS = 259,
        }

        private enum ResourceScope
        {
            /// <summary>Only currently connected resources</summary>
            Connected = 0x00000001,
            /// <summary>All resources on the network</summary>
            GlobalNet = 0x00000002,
            Rembered = 0x00000003,
            Recent = 0x00000004,
            Context = 0x00000005,
        }

        private enum ResourceType
        {
            /// <summary>All resources</summary>
            Any = 0x00000000,
            /// <summary>Disk resources</summary>
            Disk = 0x00000001,
            /// <summary>Print resources</summary>
            Print = 0x00000002,
            /// <summary>Reserved (must be a tape resource)</summary>
            Reserved = 0x00000003,
        }

        private enum ResourceDisplayType
        {
            /// <summary>Limited information</summary>
            Generic = 0x00000000,
            /// <summary>The Windows 2000/NT domain</summary>
            Domain = 0x00000001,
            /// <summary>A server object</summary>
            Server = 0x00000002,
            /// <summary>A sharepoint</summary>
            Share = 0x00000003,
            /// <summary>A file object</summary>
            File = 0x00000004,
            /// <summary>A group object</summary>
            Group = 0x00000005,
            /// <summary>A network provider object</summary>
            Network = 0x00000006,
            /// <summary>A root object</summary>
            Root = 0x00000007,
            /// <summary>A sharepoint administration object</summary>
            ShareAdmin = 0x00000008,
            /// <summary>A directory object</summary>
            Directory = 0x00000009,
            /// <summary>A tree object</summary>
            Tree = 0x0000000A,
            /// <summary>A Netware container object</summary>
            NdsContainer = 0x0000000B,
        }

        private enum ResourceUsage
        {
            /// <summary>Connectable resource</summary>
            Connectable = 0x00000001,
            /// <summary>Container resource</summary>
            Container = 0x00000002,
            /// <summary>No local device</summary>
            NoLocalDevice = 0x00000004,
            /// <summary>Sibling</summary>
            Sibling = 0x00000008,
            /// <summary>Attached</summary>
            Attached = 0x00000010,
            /// <summary>
            /// 1 | 2 | 4 | 8 | 16 = 31 (0x1F).
            /// </summary>
            All = (Connectable | Container | NoLocalDevice | Sibling | Attached),
        }

        /// <summary>
        /// The ANSI entry point matches the default ANSI marshalling of the NetResource strings.
        /// </summary>
        [DllImport("Mpr.dll", EntryPoint = "WNetOpenEnumA")]
        private static extern ErrorCodes WNetOpenEnum(ResourceScope dwScope, ResourceType dwType, ResourceUsage dwUsage, NetResource p, out IntPtr lphEnum);

        [DllImport("Mpr.dll", EntryPoint = "WNetCloseEnum")]
        private static extern ErrorCodes WNetCloseEnum(IntPtr hEnum);

        [DllImport("Mpr.dll", EntryPoint = "WNetEnumResourceA")]
        private static extern ErrorCodes WNetEnumResource(IntPtr hEnum, ref uint lpcCount, IntPtr buffer, ref uint lpBufferSize);

        /// <summary>Gets array of network shares on the current computer using Win32 API.</summary>
        /// <returns>Array of MappedDrives.</returns>
        public static MappedDrive[] GetConnectedNetworkShares()
        {
            System.Collections.ArrayList drives = new System.Collections.ArrayList();
            NetResource netResource = new NetResource();
            // The buffer holds 16384 bytes. szBuff is passed by ref, so each call may change it,
            // and the same buffer is reused for every entry.
            uint szBuff = 16384;
            IntPtr buffer = Marshal.AllocHGlobal((int)szBuff);
            IntPtr hEnum = (IntPtr)0;
            ErrorCodes ret;
            // Asks for one entry per call, so each success leaves exactly one structure at the
            // start of the buffer.
            uint cEntries = 1;
            // netResource is reused only as the target that PtrToStructure fills on each pass.
            ret = WNetOpenEnum(ResourceScope.Connected, ResourceType.Any, ResourceUsage.All, netResource, out hEnum);
            if (ret == ErrorCodes.NO_ERROR)
            {
                do
                {
                    ret = WNetEnumResource(hEnum, ref cEntries, buffer, ref szBuff);
                    // successful retrieval of next item
                    if (ret == ErrorCodes.NO_ERROR)
                    {
                        // Copies the strings into managed memory before the next call overwrites
                        // the buffer.
                        Marshal.PtrToStructure(buffer, netResource);
                        // Keeps shares even when lpLocalName is null, so connections without a
                        // drive letter are included.
                        if (netResource.dwDisplayType == ResourceDisplayType.Share)
                            drives.Add(new MappedDrive(netResource.lpLocalName, netResource.lpRemoteName));
                    }
                    else if (ret != ErrorCodes.ERROR_NO_MORE_ITEMS) break;
                } while (ret != ErrorCodes.ERROR_NO_MORE_ITEMS);
                // Closed only when the open succeeded. The buffer is freed on both paths.
                WNetCloseEnum(hEnum);
            }
            Marshal.FreeHGlobal(buffer);
            // Returns an empty array, never null, when nothing is found or the open fails.
            return (MappedDrive[])drives.ToArray(typeof(MappedDrive));
        }

        /// <summary>Gets the local drive mapped to the network share passed in if it is connected. If it is not then just returns null.</summary>
        /// <param name="shareLocation">Share location without local drive mapping. Example: //machine/c$/shareName
        /// A typical URL could be https://machine/c$/shareName</param>
        /// <returns>Returns MappedDrive object if there is a drive mapped. Object contains local drive name and
        /// represented network share location. If there is no mapping exists for the share passed in null is returned.</returns>
        public static MappedDrive GetConnectedNetworkShare(string shareLocation)
        {
            MappedDrive retDrive = null;
            // The match is case-insensitive and ignores outer spaces, but slashes are not
            // normalised. "\\srv\share" and "//srv/share" do not match. A null argument throws
            // here.
            shareLocation = shareLocation.ToLower().Trim();
            NetResource netResource = new NetResource();
            uint szBuff = 16384;
            IntPtr buffer = Marshal.AllocHGlobal((int)szBuff);
            IntPtr hEnum = (IntPtr)0;
            ErrorCodes ret;
            uint cEntries = 1;
            ret = WNetOpenEnum(ResourceScope.Connected, ResourceType.Any, ResourceUsage.All, netResource, out hEnum);
            if (ret == ErrorCodes.NO_ERROR)
            {
                do
                {
                    ret = WNetEnumResource(hEnum, ref cEntries, buffer, ref szBuff);
                    // successful retrieval of next item
                    if (ret == ErrorCodes.NO_ERROR)
                    {
                        Marshal.PtrToStructure(buffer, netResource);
                        // The local-name check skips connections that have no drive letter.
                        if (netResource.dwDisplayType == ResourceDisplayType.Share &&
                            netResource.lpRemoteName.ToLower().Trim() == shareLocation &&
                            (netResource.lpLocalName != null) && (netResource.lpLocalName.Trim() != string.Empty))
                        {
                            retDrive = new MappedDrive(netResource.lpLocalName, netResource.lpRemoteName);
                            // The first match wins. The handle is still closed after the loop.
                            break;
                        }
                    }
                    else if (ret != ErrorCodes.ERROR_NO_MORE_ITEMS) break;
                } while (ret != ErrorCodes.ERROR_NO_MORE_ITEMS);
                WNetCloseEnum(hEnum);
            }
            Marshal.FreeHGlobal(buffer);
            // Null when there is no match, the open fails, or enumeration stops on an error.
            return retDrive;
        }
    }
    /// <summary>
    /// Plain holder with public fields. The constructor stores values as given, with no validation.
    /// </summary>
    public class MappedDrive
    {
        public string LocalDriveName;
        public string ShareLocation;

        /// <param name="localDriveName">Mapped local drive name.</param>
        /// <param name="shareLocation">Shared location.</param>
        public MappedDrive(string localDriveName, string shareLocation)
        {
            LocalDriveName = localDriveName;
            ShareLocation = shareLocation;
        }
    }
}
