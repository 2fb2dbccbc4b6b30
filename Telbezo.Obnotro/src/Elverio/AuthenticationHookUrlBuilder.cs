/*
 * Builds a login URL for an authentication hook under a configured base address, passing user,
 * patient and realm fields plus a local-time timestamp as query parameters. Build drops empty
 * fields, appends the rest, then appends a signature parameter: the one GetSignature computes over
 * those same parameters when a certificate was given, or a fixed placeholder otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Internal;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Elverio {

  public class AuthenticationHookUrlBuilder {
    private readonly ISystemClock _clock;
    private readonly string _baseAddress;
    private readonly X509Certificate2 _certificate;

    public AuthenticationHookUrlBuilder(string baseAddress, X509Certificate2 certificate = null, ISystemClock clock = null) {
      // A missing clock falls back to the system clock; passing one lets the timestamp be fixed.
      _clock = clock ?? new SystemClock();
      _baseAddress = baseAddress;
      _certificate = certificate;
    }

    public string Build(UserInfo user, PatientInfo patient, Realm app) {
      var dict = new Dictionary<string, string> {
        {"context", "CONSUMER"},
        {"purposeOfUse", "PUBLICHEALTH"},
        {"user", user.Id ?? ""},
        {"formattedCISUsername", user.FamilyName + " " + user.GivenName},
        {"birthdate", patient.Birthdate?.ToDateTime().ToLocalTime().ToString("ddMMyyyy")},
        {"ssn", patient.SocialSecurityNumber},
        {"id.extension", patient.Id},
        {"id.oid", app.Oid},
        {"gender", patient.GenderText},
        {"firstname", patient.GivenName},
        {"lastname", patient.FamilyName},
        {"timestamp", _clock.UtcNow.ToLocalTime().ToString("ddMMyyyyHHmmss")}
      };

      // Null or empty values, such as an absent birthdate or gender, are left out of both the URL
      // and the signed text.
      dict = dict.Where(x => !string.IsNullOrEmpty(x.Value)).ToDictionary(x => x.Key, x => x.Value);

      var url = QueryHelpers.AddQueryString(_baseAddress + "/SenseAuthenticationHook/login", dict);
      if (_certificate != null) {
        var sig = GetSignature(dict);
        url = QueryHelpers.AddQueryString(url, "signature", sig);
      } else {
        url = QueryHelpers.AddQueryString(url, "signature", "not_signed");
      }
      return url;
    }

    private string GetSignature(Dictionary<string, string> parameters) {
      // Substring(1) drops the leading '?' that AddQueryString puts before the pairs when the base
      // is empty, so only the pairs themselves are signed.
      var pstring = QueryHelpers.AddQueryString("", parameters).Substring(1);
      var data = Encoding.UTF8.GetBytes(pstring);
      using var key = _certificate.GetRSAPrivateKey();
      var signedData = key.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
      return Convert.ToBase64String(signedData);
    }
  }
}
