/// <summary>
/// Counts the pending Show calls; the blocking indicator popup is open while the count is above 0.
/// </summary>
public static class CommonIndicatorManager
{
	private static int s_count = 0;
	private static PopupUI s_popup = null;

	public static void Show()
	{
		// A popup closed from outside (e.g. by a scene load) takes its count with it.
		if(!s_popup)
		{
			s_count = 0;
		}

		++s_count;
		if(1 == s_count)
		{
			s_popup = PopupUI.ShowPopup(PopupType.CommonIndicatorPopup, null);
		}
	}

	// Extra calls are harmless: the count never goes below 0.
	public static void Hide(int count)
	{
		if(0 == s_count)
		{
			return;
		}

		s_count = System.Math.Max(0, s_count - count);
		if(0 == s_count)
		{
			PopupUI popup = s_popup;
			s_popup = null;
			if(popup)
			{
				popup.HideUI();
			}
		}
	}
}
