using UnityEngine;

/// <summary>
/// NGUI message box with OK (and Cancel) buttons; the click goes to the delegate, then the popup closes.
/// </summary>
public class UIPopup : MonoBehaviour
{
	public UILocalize titleLabelKey;
	public UILocalize explanationLabelKey;
	public UILocalize submitLabelKey;
	public UILocalize cancelLabelKey;

	public UILabel explanationLabel;

	public delegate void ClickDelegate(UIPopupState state);

	ClickDelegate m_clickDelegate;

	public void SetClickDelegate(ClickDelegate clickDelegate)
	{
		m_clickDelegate = clickDelegate;
	}

	// Wired to the OK button
	public void OnClickOk()
	{
		Close(UIPopupState.OK);
	}

	// Wired to the Cancel button
	public void OnClickCancel()
	{
		Close(UIPopupState.CANCEL);
	}

	void Close(UIPopupState state)
	{
		m_clickDelegate(state);
		Destroy(gameObject);
	}
}
