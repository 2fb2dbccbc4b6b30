/*
 * Protobuf-generated enum of KBS states, where each OriginalName attribute keeps that value's name
 * as written in the protobuf schema.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.CodeDom.Compiler;
using sys = global::System;

namespace Telbezo.Obnotro.Model {

  #region Enums
  public enum KbsStatus {
    /// <summary>
    /// Unspecified, at zero, is what an unset status field holds, which keeps it apart from
    /// Unknown, the state used when the newest message about the contact failed.
    /// </summary>
    [pbr::OriginalName("kbs_status_unspecified")] Unspecified = 0,
    [pbr::OriginalName("kbs_status_created")] Created = 1,
    [pbr::OriginalName("kbs_status_ended")] Ended = 2,
    [pbr::OriginalName("kbs_status_canceled")] Canceled = 3,
    [pbr::OriginalName("kbs_status_optout")] Optout = 4,
    /// <summary>
    /// The newest message about the contact failed, so its state is not known.
    /// </summary>
    [pbr::OriginalName("kbs_status_unknown")] Unknown = 5,
  }

  #endregion

}

#endregion Designer generated code
