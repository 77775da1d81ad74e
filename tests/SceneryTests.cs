/*
 * Checks small visual scripts: a scrolling arrow texture, a skybox that follows the rider, hidden
 * renderers, a material restored on respawn, effects that depend on the platform, removal by
 * platform, and joint gizmos.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Harness {
	[Fact]
	public void PanelScrollsSkyFollowsAndRenderersHide () {
		GameObject panel = Add("Arrows");
		panel.AddComponent<Renderer>().material = new Material();
		ArrowPanelAnimation arrows = panel.AddComponent<ArrowPanelAnimation>();
		arrows.StartAnimation = arrows.ToLeft = true;
		MoveSkyBox sky = Add("Sky").AddComponent<MoveSkyBox>();
		sky.transform.position = new Vector3(2, 3, 0);
		sky.player = Add("Rider").transform;
		sky.player.position = new Vector3(0, 0, 7);
		Renderer hidden = Add("Hidden").AddComponent<Renderer>();
		hidden.gameObject.AddComponent<DisableRenderes>();
		Run(1);
		// The arrows scroll left one texture width per second, so the x offset equals minus the
		// elapsed time.
		Assert.Equal(-Time.time, panel.renderer.material.mainTextureOffset.x, 3);
		// The sky keeps its own x and y and takes the rider's z.
		Assert.Equal(new Vector3(2, 3, 7).ToString(), sky.transform.position.ToString());
		Assert.False(hidden.enabled);
	}

	[Fact]
	public void DissolvedPieceGetsItsMaterialBackOnRespawn () {
		GameObject piece = Add("Piece");
		piece.AddComponent<Renderer>().material = new Material { name = "dissolve" };
		piece.AddComponent<DissolveObject>().otherMaterial = new Material { name = "gem" };
		// Respawning puts otherMaterial back in place of the dissolve material.
		piece.SendMessage("OnSpawned");
		Assert.Equal("gem", piece.renderer.material.name);
	}

	[Fact]
	public void EffectsRunOffAndroidOnly () {
		GameObject effect = Add("Effect", null, false);
		EchoEffectShit echo = Add("Echo").AddComponent<EchoEffectShit>();
		echo.effect = effect;
		Run(0.1f);
		// On the default platform the effect stays off; after switching to OSXPlayer, the retro
		// effect turns it on.
		echo.WavesOn();
		Assert.False(effect.activeSelf);

		Application.platform = RuntimePlatform.OSXPlayer;
		echo = Add("Echo").AddComponent<EchoEffectShit>();
		echo.effect = effect;
		Run(0.1f);
		echo.RetroOn();
		Assert.True(effect.activeSelf);
		Assert.True(EchoEffectShit._retro.running);
	}

	[Fact]
	public void RemovedOnTheNamedPlatform () {
		XPRemoveIf android = Add("Android").AddComponent<XPRemoveIf>();
		android.removeIfAND = true;
		XPRemoveIf ios = Add("IOS").AddComponent<XPRemoveIf>();
		ios.removeIfIOS = true;
		Run(0.1f);
		// Only the Android flag removes its object under the default platform.
		Assert.False(android.gameObject);
		Assert.True(ios.gameObject);
	}

	[Fact]
	public void JointDrawsALinePerChild () {
		GameObject joint = Add("Joint");
		joint.AddComponent<VisualizeJoint>();
		Add("Bone1", joint);
		Add("Bone2", joint);
		// Expects one DrawLine for each child bone.
		string drawn = Output(() => joint.SendMessage("OnDrawGizmos"));
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(drawn, "DrawLine").Count);
	}
}
