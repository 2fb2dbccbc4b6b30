/*
 * Publishes successful logins, with session and user ids, to subscribers of an event whose
 * handlers return tasks.
 */
namespace Telbezo.Obnotro.S0;
public class LoginEventArgs : EventArgs {
  public string SessionId { get; set; } = string.Empty;
  public int UserId { get; set; }
}
public class AccountEventService {
  public delegate Task LoginEventHandler(object sender, LoginEventArgs args);
  public event LoginEventHandler? LoginSuceeded;

  public Task raiseEventAsync(LoginEventArgs args) {
    // Handler tasks are discarded, not awaited, so the method completes at once.
    LoginSuceeded?.Invoke(sender: this, args);

    return Task.CompletedTask;
  }
}
