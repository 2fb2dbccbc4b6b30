/*
 * Protobuf-generated enum of gender values, where each OriginalName attribute keeps that value's
 * name as written in the protobuf schema.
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
  public enum Gender {
    /// <summary>
    /// Zero is the default an enum field holds when it is not set, so an unset gender reads as
    /// Undefined rather than Unknown.
    /// </summary>
    [pbr::OriginalName("gender_undefined")] Undefined = 0,
    [pbr::OriginalName("gender_female")] Female = 1,
    [pbr::OriginalName("gender_male")] Male = 2,
    [pbr::OriginalName("gender_non_binary")] NonBinary = 3,
    [pbr::OriginalName("gender_unknown")] Unknown = 4,
    [pbr::OriginalName("gender_divers")] Divers = 5,
    [pbr::OriginalName("gender_inter")] Inter = 6,
    [pbr::OriginalName("gender_open")] Open = 7,
  }

  #endregion

}
#endregion Designer generated code
