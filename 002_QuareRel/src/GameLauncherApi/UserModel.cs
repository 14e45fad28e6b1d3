/*
 * Maps the login reply into three nested models. LoginResponse carries the authentication result,
 * token and validity window, and holds one AccountInfo and one UserProfile, each filled from its
 * own JSON object. All parsing goes through LoginResponse.FromJson with the shared JsonSettings,
 * so date strings lacking an offset are read as UTC. Keys absent from the reply leave their
 * properties at default values.
 */
using System;
using Newtonsoft.Json;

namespace GameLauncherApi
{
internal partial class LauncherApi
{
public class LoginResponse
{
    [JsonProperty("authenticated")]
    public bool Authenticated { get; set; }

    /// <summary>
    /// Non-nullable DateTimeOffset, so a JSON null here makes the date converter throw, while a
    /// missing key leaves default(DateTimeOffset). The same holds for every DateTimeOffset property
    /// below.
    /// </summary>
    [JsonProperty("created")]
    public DateTimeOffset Created { get; set; }

    [JsonProperty("expiration")]
    public DateTimeOffset Expiration { get; set; }

    /// <summary>
    /// The key string must match the payload letter for letter; changing it to another spelling
    /// would leave AccessToken null without any error.
    /// </summary>
    [JsonProperty("acessToken")]
    public string AccessToken { get; set; }

    [JsonProperty("account")]
    public AccountInfo Account { get; set; }

    [JsonProperty("user")]
    public UserProfile User { get; set; }

    [JsonProperty("message")]
    public string Message { get; set; }

    public static LoginResponse FromJson(string json) => JsonConvert.DeserializeObject<LoginResponse>(json, JsonSettings.SerializerSettings);
}
public class AccountInfo
{
    [JsonProperty("username")]
    public string Username { get; set; }

    [JsonProperty("email")]
    public string Email { get; set; }

    [JsonProperty("lastLoginIp")]
    public string LastLoginIp { get; set; }

    /// <summary>
    /// As with acessToken, the attribute key, not the property name, is what gets matched against
    /// the JSON.
    /// </summary>
    [JsonProperty("privilegie")]
    public long Privilege { get; set; }

    [JsonProperty("cash")]
    public long Cash { get; set; }

    [JsonProperty("birthDate")]
    public DateTimeOffset BirthDate { get; set; }

    [JsonProperty("isActivated")]
    public long IsActivated { get; set; }

    [JsonProperty("regFont")]
    public string RegFont { get; set; }

    [JsonProperty("createdAt")]
    public DateTimeOffset CreatedAt { get; set; }

    /// <summary>
    /// Typed as object, so the value arrives as a raw string, number or JToken. Because
    /// DateParseHandling is None, a date here stays a string rather than a DateTime.
    /// </summary>
    [JsonProperty("updatedAt")]
    public object UpdatedAt { get; set; }

    /// <summary>
    /// The same key maps to a Guid here but to a long in UserProfile; a string that is not a valid
    /// GUID makes deserialization fail.
    /// </summary>
    [JsonProperty("Id")]
    public Guid Id { get; set; }
}
public class UserProfile
{
    /// <summary>
    /// Every key in this class except Id starts with an underscore, so any renaming must keep these
    /// exact strings.
    /// </summary>
    [JsonProperty("_registerDate")]
    public DateTimeOffset RegisterDate { get; set; }

    [JsonProperty("_isValid")]
    public bool IsValid { get; set; }

    [JsonProperty("_userId")]
    public string UserId { get; set; }

    [JsonProperty("_userNickname")]
    public string UserNickname { get; set; }

    [JsonProperty("_password")]
    public long Password { get; set; }

    [JsonProperty("_paymentPassword")]
    public long PaymentPassword { get; set; }

    [JsonProperty("_authenticKey")]
    public long AuthenticKey { get; set; }

    [JsonProperty("_authenticExpiration")]
    public DateTimeOffset AuthenticExpiration { get; set; }

    [JsonProperty("_webAuthenticKey")]
    public long WebAuthenticKey { get; set; }

    [JsonProperty("_lastLoginTime")]
    public DateTimeOffset LastLoginTime { get; set; }

    [JsonProperty("_lastLogoutTime")]
    public DateTimeOffset LastLogoutTime { get; set; }

    [JsonProperty("_totalPlayTime")]
    public long TotalPlayTime { get; set; }

    [JsonProperty("_lastIp")]
    public string LastIp { get; set; }

    [JsonProperty("_lastServerNo")]
    public long LastServerNo { get; set; }

    [JsonProperty("_lastWorldNo")]
    public long LastWorldNo { get; set; }

    [JsonProperty("_serviceType")]
    public long ServiceType { get; set; }

    [JsonProperty("_failPasswordCount")]
    public long FailPasswordCount { get; set; }

    /// <summary>
    /// Like UpdatedAt, this is an untyped object, so callers must check its runtime type before
    /// use.
    /// </summary>
    [JsonProperty("_publisherCryptToken")]
    public object PublisherCryptToken { get; set; }

    [JsonProperty("_membershipType")]
    public long MembershipType { get; set; }

    [JsonProperty("_isAdmissionToSpeedServer")]
    public long IsAdmissionToSpeedServer { get; set; }

    [JsonProperty("_isPcRoom")]
    public bool IsPcRoom { get; set; }

    [JsonProperty("_expirationDate")]
    public object ExpirationDate { get; set; }

    [JsonProperty("_isGuestAccount")]
    public bool IsGuestAccount { get; set; }

    [JsonProperty("_speedServerExpiration")]
    public DateTimeOffset SpeedServerExpiration { get; set; }

    [JsonProperty("_accountExpirationDate")]
    public object AccountExpirationDate { get; set; }

    [JsonProperty("_preAuthenticKey")]
    public long PreAuthenticKey { get; set; }

    [JsonProperty("_isAdultWorldUser")]
    public bool IsAdultWorldUser { get; set; }

    [JsonProperty("_shutDownTime")]
    public DateTimeOffset ShutDownTime { get; set; }

    [JsonProperty("_atField")]
    public string AtField { get; set; }

    [JsonProperty("_isCompleteTesterSubmit")]
    public bool IsCompleteTesterSubmit { get; set; }

    [JsonProperty("_isOtp")]
    public bool IsOtp { get; set; }

    [JsonProperty("_lastMacAddress")]
    public long LastMacAddress { get; set; }

    [JsonProperty("_allCharacterTotalLevel")]
    public long AllCharacterTotalLevel { get; set; }

    [JsonProperty("_isAppliedNickNameChange")]
    public bool IsAppliedNickNameChange { get; set; }

    [JsonProperty("Id")]
    public long Id { get; set; }
}
}
}
