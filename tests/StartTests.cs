/*
 * Drives one boot on a reset engine, from a built splash through the Title scene to the Lobby,
 * checking plugin setup, the logo order and the weapon the user ends up equipped with.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
	// The logos play in order, "Title" loads, tables and saved state load, the fade leads to "Lobby".
	[Fact]
	public void SplashLeadsThroughTitleToLobby()
	{
		Engine.Reset();
		Host.Start();
		// Cleared after Host.Start, so the InitPlugin assertion only counts calls made while the
		// splash runs.
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Calls.Clear();
		var splash = Host.BuildSplash();

		Engine.Run(1.5f);
		Assert.Contains("InitPlugin", IgaworksUnityAOS.IgaworksUnityPluginAOS.Calls);
		Assert.True(splash.m_logo1.gameObject.activeSelf);
		Assert.False(splash.m_lornerenLogoObject.activeSelf);

		// At 3.1 seconds in all, the second logo is shown while the active scene is still Splash.
		Engine.Run(1.6f);
		Assert.True(splash.m_lornerenLogoObject.activeSelf);
		Assert.Equal("Splash", SceneManager.GetActiveScene().name);

		Assert.True(Host.RunUntilScene("Title", 5f));
		Assert.True(Host.RunUntilScene("Lobby", 5f));
		Assert.NotNull(WeaponTable.GetData(InventoryManager.DEFAULT_WEAPON_ID));
		Assert.Equal(InventoryManager.DEFAULT_WEAPON_ID, SMUser.Instance.EquipCharacter.equipWeapon.Data.id);
		Assert.True(SMUser.TouchEnabled);
	}
}
