namespace Telbezo.Obnotro.Messagestore;

public class User
{
    /// <summary>
    /// Id is the internal key that Message.UserId references; UserId is copied into UserInfo.Id.
    /// </summary>
    public int Id { get; set; }
    public string UserId { get; set; } = null!;
    public string FamilyName { get; set; } = null!;
    public string GivenName { get; set; } = null!;
    public string Role { get; set; } = null!;
}
