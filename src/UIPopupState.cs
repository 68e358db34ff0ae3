/// <summary>
/// The button that closed a UIPopup.
/// </summary>
public enum UIPopupState
{
	OK,
	CANCEL
}
