/*
 * Xunit tests of CouponPopup. A code is set in the input field and onClick sends it; a
 * CommonIndicatorPopup sits on top while the request runs, then a CommonMessagePopup reports the
 * result after half a second. Redeem runs that sequence, dismisses the message and returns its
 * text. The tests then check Wealth, ItemManager and the Coupon snapshot saved in the cloud.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CouponTests : GameTest
{
	static string Redeem(CouponPopup popup, string code)
	{
		popup.m_input.value = code;
		popup.onClick();
		Engine.Run(0.5f);
		// The waiting indicator must be gone before the message is read.
		Assert.Null(Object.FindObjectOfType<CommonIndicatorPopup>());
		var message = Assert.IsType<CommonMessagePopup>(PopupUI.Top);
		message.onClickOk();
		return message.m_descLabel.text;
	}

	// A good code grants its reward, records the type in the cloud and says so.
	[Fact]
	public void AGoodCodeGrantsTheRewardAndSavesTheRecord()
	{
		var popup = Open<CouponPopup>(PopupType.CouponPopup);
		popup.m_input.value = "HELLO2020";
		popup.onClick();
		Assert.IsType<CommonIndicatorPopup>(PopupUI.Top);
		Engine.Run(0.5f);
		Assert.Null(Object.FindObjectOfType<CommonIndicatorPopup>());
		Assert.Equal(LangPack.Get("CouponSuccess"), Assert.IsType<CommonMessagePopup>(PopupUI.Top).m_descLabel.text);
		Assert.Equal(100, Wealth.Instance.Cash);
		Assert.Equal(5, ItemManager.Instance.GetItemCount(1));

		string saved = null;
		// The Coupon snapshot is read back through the callback, then decrypted with Util.Decrypt
		// and parsed as a JSON list of records.
		GooglePlaySavedGamesManager.Instance.LoadSnapshot(CloudManager.DataType.Coupon.ToString(), (found, data) => saved = data);
		var record = (Dictionary<string, object>)((List<object>)MiniJSON.Json.Deserialize(Util.Decrypt(saved)))[0];
		// MiniJSON parses whole numbers as long, hence 1L.
		Assert.Equal(1L, record["ID"]);
		Assert.Equal(true, record["Value"]);
	}

	// Unknown, out-of-date and same-type codes each show their message and grant nothing.
	[Fact]
	public void BadCodesShowTheirMessages()
	{
		var popup = Open<CouponPopup>(PopupType.CouponPopup);
		Assert.Equal(LangPack.Get("CouponErrorNumber"), Redeem(popup, "NOSUCHCODE"));
		Assert.Equal(LangPack.Get("CouponErrorDate"), Redeem(popup, "SPRING2021"));
		// Redeeming HELLO2020 first makes HELLOAGAIN a same-type code; the cash stays at 100
		// because only the first is granted.
		Redeem(popup, "HELLO2020");
		Assert.Equal(LangPack.Get("CouponSuccessAlready"), Redeem(popup, "HELLOAGAIN"));
		Assert.Equal(0, Wealth.Instance.Gold);
		Assert.Equal(100, Wealth.Instance.Cash);
	}

	// A sign-in that fails says so and ends the wait; a retry that signs in redeems the code once.
	[Fact]
	public void AFailedSignInSaysSoAndARetryRedeemsOnce()
	{
		var popup = Open<CouponPopup>(PopupType.CouponPopup);
		popup.m_input.value = "HELLO2020";
		popup.onClick();
		// The network drops after the click but before the wait completes, so sign-in fails.
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.Run(0.5f);
		Assert.Null(Object.FindObjectOfType<CommonIndicatorPopup>());
		var message = Assert.IsType<CommonMessagePopup>(PopupUI.Top);
		Assert.Equal(LangPack.Get("PleaseCheckInternet"), message.m_descLabel.text);
		message.onClickOk();

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.Equal(LangPack.Get("CouponSuccess"), Redeem(popup, "HELLO2020"));
		Assert.Same(popup, PopupUI.Top);
		Assert.Equal(100, Wealth.Instance.Cash);
	}

	// An empty field sends nothing.
	[Fact]
	public void AnEmptyFieldSendsNothing()
	{
		var popup = Open<CouponPopup>(PopupType.CouponPopup);
		popup.onClick();
		Engine.Run(0.5f);
		Assert.Same(popup, PopupUI.Top);
		Assert.Null(Object.FindObjectOfType<CommonIndicatorPopup>());
		// With an empty field, no indicator appears and the game service is never connected.
		Assert.False(UM_GameServiceManager.Instance.IsConnected);
	}
}
