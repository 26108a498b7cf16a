#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Messages {

  public enum BrowserType {
    /// <summary>
    /// Zero is the proto3 default, so a field that was never set reads back as this member.
    /// </summary>
    [pbr::OriginalName("BROWSER_UNKNOWN")] BrowserUnknown = 0,
    [pbr::OriginalName("CHROME")] Chrome = 1,
    [pbr::OriginalName("EDGE")] Edge = 2,
    [pbr::OriginalName("SAFARI")] Safari = 3,
    [pbr::OriginalName("BRAVE")] Brave = 4,
    [pbr::OriginalName("FIREFOX")] Firefox = 5,
    [pbr::OriginalName("VIVALDI")] Vivaldi = 6,
    [pbr::OriginalName("OPERA")] Opera = 7,
    [pbr::OriginalName("TOR")] Tor = 8,
    [pbr::OriginalName("ARC")] Arc = 9,
    [pbr::OriginalName("CHROMIUM")] Chromium = 10,
    [pbr::OriginalName("ATLAS")] Atlas = 11,
    /// <summary>
    /// The reserved members run from 12 to 23, and each value is its suffix plus 11, so Reserved1 =
    /// 12 and Reserved12 = 23.
    /// </summary>
    [pbr::OriginalName("RESERVED_1")] Reserved1 = 12,
    [pbr::OriginalName("RESERVED_2")] Reserved2 = 13,
    [pbr::OriginalName("RESERVED_3")] Reserved3 = 14,
    [pbr::OriginalName("RESERVED_4")] Reserved4 = 15,
    [pbr::OriginalName("RESERVED_5")] Reserved5 = 16,
    [pbr::OriginalName("RESERVED_6")] Reserved6 = 17,
    [pbr::OriginalName("RESERVED_7")] Reserved7 = 18,
    [pbr::OriginalName("RESERVED_8")] Reserved8 = 19,
    [pbr::OriginalName("RESERVED_9")] Reserved9 = 20,
    [pbr::OriginalName("RESERVED_10")] Reserved10 = 21,
    [pbr::OriginalName("RESERVED_11")] Reserved11 = 22,
    [pbr::OriginalName("RESERVED_12")] Reserved12 = 23,
  }
}

#endregion Designer generated code
