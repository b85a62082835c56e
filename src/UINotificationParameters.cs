/// <summary>
/// Layout choices for UINotification.ShowNotification; TopSmall is the only one.
/// </summary>
public enum UINotificationParameters
{
	TopSmall
}
